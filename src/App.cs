/*
 * Starts the report as a desktop program: it fills a parameter dictionary with connections, the
 * company and the template path, passes it to a BB03GB03 document's SetUp, and shows that document
 * in a window.
 */
namespace WPFExcelReport {
    public static class App {
        /// <summary>
        /// WPF needs the UI thread to be single-threaded apartment.
        /// </summary>
        [System.STAThread]
        public static void Main() {
            System.Collections.Generic.Dictionary<string, object> dicParamater = new System.Collections.Generic.Dictionary<string, object>();
            dicParamater["OracleDB"] = new System.Data.OracleClient.OracleConnection();
            dicParamater["proxy"] = new global::IntexReptServBLClient("intex.db");
            dicParamater["Company"] = "ZENVAREL";
            dicParamater["ExcelFile"] = @"ZENVAREL\ZENVARELPlanningReport.xls";
            BB03GB03 document = new BB03GB03();
            document.SetUp(dicParamater);
            new System.Windows.Application().Run(new System.Windows.Window { Title = document.Title, Content = document });
        }
    }
}
