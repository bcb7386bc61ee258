/*
 * Drives Excel through late-bound dynamic calls. Open must run first, to load the template and
 * remember its folder. CreateNewSheet then copies one template sheet into a new workbook, makes it
 * the working sheet and names the report file. Cell reads, writes and row hiding act on that
 * sheet, and Save, PrintOut and PrintPreview act on its workbook.
 */
namespace ExcelX.ExcelLib {
    //以后期绑定调用Excel
    public class ExcelAgent {
        public dynamic _app;
        dynamic _template;
        dynamic _sheet;
        string folder = "";
        string reportFile = "";
        public string Company = "";
        public string strExcelFile = "";
        public ExcelAgent() {
            _app = Microsoft.VisualBasic.Interaction.CreateObject("Excel.Application");
        }
        public void Open(string path) {
            _template = _app.Workbooks.Open(path);
            // Keeps the trailing backslash: "C:\R\t.xls" gives "C:\R\". A path with no backslash
            // gives -1 + 1 = 0, so the folder is empty.
            folder = path.Substring(0, path.LastIndexOf('\\') + 1);
        }
        //由模板的工作表建新工作簿, 存为带时间标记的title
        public void CreateNewSheet(string title, string sheetName, string mark) {
            _template.Worksheets[sheetName].Copy();
            // Copying a sheet with no destination puts it in a new workbook that becomes active;
            // Excel collections start at 1.
            _sheet = _app.ActiveWorkbook.Worksheets[1];
            // The mark goes before the last dot: "Rep.xls" with "_01" gives "Rep_01.xls". A title
            // with no dot makes Insert throw ArgumentOutOfRangeException.
            reportFile = folder + title.Insert(title.LastIndexOf('.'), mark);
        }
        public void SetCellValue(int row, int col, string text) {
            _sheet.Cells[row, col].Value = text;
        }
        public object GetCellValue(int row, int col) {
            return _sheet.Cells[row, col].Value;
        }
        public string GetRangeValue(int row1, int row2, int col1, int col2) {
            string text = "";
            for(int r = row1; r <= row2; r++)
                for(int c = col1; c <= col2; c++)
                    text += _sheet.Cells[r, c].Text;
            return text;
        }
        public void HideRows(int row1, int col1, int row2, int col2) {
            for(int r = row1; r <= row2; r++)
                _sheet.Rows[r].Hidden = true;
        }
        public void Save() {
            // Saves the sheet's workbook under reportFile, so CreateNewSheet must have run first.
            _sheet.Parent.SaveAs(reportFile, 56);
        }
        public void PrintOut() {
            _sheet.Parent.PrintOut();
        }
        public void PrintPreview() {
            // Excel is made visible first so that the preview can be seen.
            _app.Visible = true;
            _sheet.Parent.PrintPreview();
        }
    }
}
