/*
 * Forms the base of a report's output side: it keeps the source data, the print mode and the Excel
 * agent, and it finishes the report by saving and then printing or previewing it.
 */
namespace WPFExcelReport {
    public class BaseReport {
        public System.Collections.ArrayList columns = new System.Collections.ArrayList();
        public System.Data.DataSet dsSource;
        public string PrintType = "";
        public ExcelX.ExcelLib.ExcelAgent exAgent;
        public BaseReport() {
        }
        public BaseReport(System.Collections.Generic.Dictionary<string, object> dicParamater) {
        }
        //按打印方式完成报表
        public virtual void WriteExcelReport(string fileType) {
            // Saving comes first, so a file exists in every mode; any other PrintType, including
            // the empty default, only saves.
            exAgent.Save();
            if(PrintType == "DirectPrint") {
                exAgent.PrintOut();
            }
            if(PrintType == "OpenExcel") {
                exAgent.PrintPreview();
            }
        }
    }
}
