// Stand-in for Microsoft Excel, which can't be had here: an in-memory Excel.Application with only
// the members that ExcelAgent calls. It opens and writes no file; it remembers saves, prints and previews.
namespace ExcelStandIn {
    [System.Runtime.InteropServices.ProgId("Excel.Application")]
    public class Application {
        /// <summary>
        /// Starts visible here, unlike Excel created by automation, which starts hidden.
        /// </summary>
        public bool Visible = true;
        public Workbook ActiveWorkbook;
        public Application Workbooks { get { return this; } }
        public Workbook Open(string path) {
            // The path is ignored and an empty workbook is returned, unlike Excel, which loads the
            // file.
            return ActiveWorkbook = new Workbook(this);
        }
    }
    public class Workbook {
        public Application Application;
        public string SavedAs;
        public bool Printed, Previewed;
        public System.Collections.Generic.List<Worksheet> Sheets = new System.Collections.Generic.List<Worksheet>();
        public Workbook(Application app) {
            Application = app;
        }
        public Workbook Worksheets { get { return this; } }
        public Worksheet this[int index] { get { return Sheets[index - 1]; } }
        //模板的工作表在第一次取用时建立
        public Worksheet this[string name] {
            get {
                Worksheet sheet = Sheets.Find(s => s.Name == name);
                // An unknown name creates an empty sheet, unlike Excel, which raises an error.
                if(sheet == null) Sheets.Add(sheet = new Worksheet(this, name));
                return sheet;
            }
        }
        public void SaveAs(string name, int format) { SavedAs = name; }
        public void PrintOut() { Printed = true; }
        public void PrintPreview() { Previewed = true; }
    }
    public class Worksheet {
        public Workbook Parent;
        public string Name;
        public System.Collections.Generic.Dictionary<string, Range> Ranges = new System.Collections.Generic.Dictionary<string, Range>();
        public Worksheet(Workbook parent, string name) {
            Parent = parent;
            Name = name;
        }
        public Worksheet Cells { get { return this; } }
        public Worksheet Rows { get { return this; } }
        public Range this[int row, int col] {
            get {
                Range range;
                if(!Ranges.TryGetValue(row + "," + col, out range)) Ranges[row + "," + col] = range = new Range();
                return range;
            }
        }
        public Range this[int row] { get { return this[row, 0]; } }
        public void Copy() {
            Workbook book = new Workbook(Parent.Application);
            Worksheet sheet = book[Name];
            foreach(var pair in Ranges) sheet.Ranges[pair.Key] = new Range { Value = pair.Value.Value, Hidden = pair.Value.Hidden };
            Parent.Application.ActiveWorkbook = book;
        }
    }
    public class Range {
        public object Value;
        public bool Hidden;
        public string Text { get { return System.Convert.ToString(Value); } }
    }
}
