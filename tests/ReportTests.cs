/*
 * Tests the output side: a BB03GB03Data built from a parameter dictionary supplies an ExcelAgent,
 * whose application is the in-memory ExcelStandIn. A BB03GB03Report then writes a two-row BB03GB03
 * table through that agent. Each check reads the active workbook afterwards: where the values
 * landed, the saved name, and whether print or preview ran for each PrintType.
 */
namespace WPFExcelReport.Tests {
    public class ReportTests {
        /// <summary>
        /// Expected layout: the entry at index i must appear in Excel column i + 1.
        /// </summary>
        static readonly string[] columns = { "BMBEM", "TYPE", "GABART", "GABVAR", "GSHANDLNR", "GSGARNBEZ", "GABFARBE", "GSCBEZ",
            "GPPARTIE", "GPSPPART", "GPFBPART", "SUPPLIER", "GPBESTKRS", "GPBESTLFD", "GPBESTPOS", "GPEINDAT" };
        //如GenerateReport: BB03GB03Data建ExcelAgent, 交给BB03GB03Report
        static ExcelStandIn.Workbook Report(string PrintType) {
            System.Collections.Generic.Dictionary<string, object> dicParamater = new System.Collections.Generic.Dictionary<string, object>();
            dicParamater["LOT"] = "L100";
            dicParamater["Company"] = "ZENVAREL";
            dicParamater["ExcelFile"] = "";
            System.Data.DataSet setUI = new System.Data.DataSet();
            System.Data.DataTable table = setUI.Tables.Add("BB03GB03");
            // GPBESTTYP is present but left empty, and the assertions show it takes none of
            // columns 1 to 16.
            table.Columns.Add("GPBESTTYP");
            foreach(string column in columns) table.Columns.Add(column);
            for(int row = 0; row < 2; row++) {
                System.Data.DataRow dr = table.Rows.Add();
                // Each value is the column name plus the row index, such as "GABART1", so a
                // misplaced value shows where it came from.
                foreach(string column in columns) dr[column] = column + row;
            }
            BB03GB03Data m_DataX = new BB03GB03Data(dicParamater);
            // Starting hidden lets the preview test prove that PrintPreview made the application
            // visible.
            m_DataX.exAgent._app.Visible = false;
            BB03GB03Report m_rpt = new BB03GB03Report(dicParamater);
            m_rpt.dsSource = setUI;
            m_rpt.PrintType = PrintType;
            m_rpt.exAgent = m_DataX.exAgent;
            m_rpt.WriteExcelReport("EXCEL");
            // ActiveWorkbook is the copy that CreateNewSheet made, since Copy replaces the
            // template workbook that Open set.
            return ((ExcelStandIn.Application)m_DataX.exAgent._app).ActiveWorkbook;
        }
        [Xunit.Fact]
        public void ReportWritesRowsFromRowTwoAndSavesUnderLot() {
            ExcelStandIn.Workbook book = Report("JustExcel");
            for(int row = 0; row < 2; row++)
                for(int col = 0; col < columns.Length; col++)
                    Xunit.Assert.Equal(columns[col] + row, book[1][row + 2, col + 1].Value);
            // The lot from the dictionary must appear in the saved name, ahead of the title text.
            Xunit.Assert.Contains("L100使用纱线总表", book.SavedAs);
            Xunit.Assert.False(book.Printed || book.Previewed);
        }
        [Xunit.Fact]
        public void PrintAndPreviewBranches() {
            // Each call builds its own agent, so the two results do not share state.
            ExcelStandIn.Workbook printed = Report("DirectPrint"), previewed = Report("OpenExcel");
            Xunit.Assert.True(printed.Printed && !printed.Previewed);
            Xunit.Assert.True(previewed.Previewed && previewed.Application.Visible && !previewed.Printed);
        }
    }
}
