/*
 * Tests BB03GB03Data.BuildWBBST against the SQLite-backed IntexReptServBLClient. Each test seeds
 * its own database with parameterized inserts, then queries by a lot that is set in a one-column
 * UIData row. The first test checks that lot L100 selects its two yarns, trimmed and in order, and
 * that a supplier is found for each one. The second checks a lot containing a quote and the result
 * when the main table is missing.
 */
namespace WPFExcelReport.Tests {
    public class QueryTests {
        /// <summary>
        /// GetTempFileName creates an empty file, and xUnit builds a new instance for each test, so
        /// every test gets its own database with the schema applied by the client's constructor.
        /// </summary>
        string database = System.IO.Path.GetTempFileName();
        BB03GB03Data m_Data = new BB03GB03Data();
        System.Data.DataRow dwUI;
        public QueryTests() {
            m_Data.OracleDB = new System.Data.OracleClient.OracleConnection();
            m_Data.proxy = new global::IntexReptServBLClient(database);
            System.Data.DataTable tableUI = new System.Data.DataTable("UIData");
            tableUI.Columns.Add("LOT", typeof(string));
            dwUI = tableUI.NewRow();
        }
        void Execute(string sql, params string[] values) {
            using(var connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + database)) {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = sql;
                // Values are bound as @p0, @p1 and so on, matching the placeholders, so quotes and
                // non-ASCII text need no escaping.
                for(int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
                command.ExecuteNonQuery();
            }
        }
        void AddYarn(string lot, string yarn, string type, string order) {
            // GPBESTLFD and GPBESTPOS are fixed at '001' and '01', the same keys that the ABFOLGE
            // and EKPOS rows use.
            Execute("INSERT INTO SIZINGLOT_PROD_PROCESS (BMBEM, GSGARNBEZ, GPBESTTYP, GPBESTKRS, GPBESTLFD, GPBESTPOS)"
                + " VALUES (@p0, @p1, @p2, @p3, '001', '01')", lot, GB2312(yarn), type, order);
        }
        //数据库以ISO-8859-1文字存GB2312字节
        static string GB2312(string text) {
            // Each GB2312 byte becomes one Latin-1 character, so a two-byte Chinese character is
            // stored as two characters; the assertions expect the query to give back the original
            // text.
            return System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(System.Text.Encoding.GetEncoding("gb2312").GetBytes(text));
        }
        System.Data.DataTable Query(string lot) {
            // The single dwUI row is reused, and each call overwrites its LOT.
            dwUI["LOT"] = lot;
            return m_Data.BuildWBBST(dwUI).Tables["BB03GB03"];
        }
        [Xunit.Fact]
        public void QueryByLotGivesItsYarnsWithSuppliers() {
            // The spaces around this lot must be gone in the result, and L200-1 must not appear.
            AddYarn(" L100-1 ", "纯棉纱", "V", "K1");
            AddYarn("L100-2", "涤纶纱", " ", "K2");
            AddYarn("L200-1", "麻纱", "V", "K1");
            Execute("INSERT INTO ABFOLGE VALUES ('M1', 'S1', 'K1', '001', '01')");
            Execute("INSERT INTO EKPOS VALUES ('M1', 'S2', 'PO', 'K2', '001', '01')");
            // K1 reaches supplier S1 through ABFOLGE and K2 reaches S2 through EKPOS, so row 0
            // expects S1's name and row 1 expects Beta.
            Execute("INSERT INTO LIEFDAT VALUES ('M1', 'S1', @p0), ('M1', 'S2', 'Beta')", GB2312("华纺"));
            System.Data.DataTable table = Query("L100");
            Xunit.Assert.Equal(2, table.Rows.Count);
            Xunit.Assert.Equal("L100-1", table.Rows[0]["BMBEM"]);
            Xunit.Assert.Equal("", table.Rows[0]["TYPE"]);
            Xunit.Assert.Equal("纯棉纱", table.Rows[0]["GSGARNBEZ"]);
            Xunit.Assert.Equal("华纺", table.Rows[0]["SUPPLIER"]);
            Xunit.Assert.Equal("涤纶纱", table.Rows[1]["GSGARNBEZ"]);
            Xunit.Assert.Equal("Beta", table.Rows[1]["SUPPLIER"]);
        }
        [Xunit.Fact]
        public void QueryErrorPaths() {
            AddYarn("A'B-1", "纱", "V", "K1");
            // A lot that contains an apostrophe must still match its row.
            Xunit.Assert.Equal("A'B-1", Query("A'B").Rows[0]["BMBEM"]);
            Execute("DROP TABLE SIZINGLOT_PROD_PROCESS");
            // Once the main table is dropped, the call must return a data set with no tables
            // instead of throwing.
            Xunit.Assert.Empty(m_Data.BuildWBBST(dwUI).Tables);
        }
    }
}
