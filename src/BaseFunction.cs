/*
 * Holds the shared state of a report's data side: the Oracle connection, the report-service
 * client, an Excel agent and a command. The command's SQL runs through Connect2Proxy, and
 * SetDefault then replaces nulls in a result table.
 */
namespace WPFExcelReport {
    public class BaseFunction {
        public System.Data.OracleClient.OracleConnection OracleDB;
        public global::IntexReptServBLClient proxy;
        public System.Data.OracleClient.OracleCommand orlReadCommand;
        public ExcelX.ExcelLib.ExcelAgent exAgent;
        public string ABPOS = "";
        public BaseFunction() {
        }
        public BaseFunction(System.Collections.Generic.Dictionary<string, object> DicGlobalPara) {
            // Creating the agent starts an Excel application; the parameterless constructor leaves
            // exAgent null.
            exAgent = new ExcelX.ExcelLib.ExcelAgent();
        }
        //由报表服务执行SQL
        public System.Data.DataSet Connect2Proxy(System.Data.OracleClient.OracleCommand command) {
            // Only the command's text reaches the service, so any values must already be written
            // into the SQL.
            return proxy.Query(command.CommandText);
        }
        //空值填入列的缺省值
        public void SetDefault(System.Data.DataTable table) {
            foreach(System.Data.DataRow row in table.Rows) {
                foreach(System.Data.DataColumn column in table.Columns) {
                    if(!row.IsNull(column)) continue;
                    if(column.DataType == typeof(string)) row[column] = "";
                    else if(column.DataType.IsPrimitive || column.DataType == typeof(decimal)) row[column] = System.Convert.ChangeType(0, column.DataType);
                }
            }
        }
    }
    public class WGSummary {
    }
}
