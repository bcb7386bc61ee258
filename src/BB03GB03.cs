/*
 * Looks up sizing-lot production records whose BMBEM contains the entered lot text, shows them in
 * a grid and writes them into an Excel sheet. SetUp passes the Oracle connection and proxy into a
 * BB03GB03Data instance, and Window_Loaded supplies the shared INTEXDataSet and the one-column row
 * that carries the lot. A query runs BuildWBBST, then GetRawData, which re-decodes three text
 * columns and calls GetSUPPLIER once per row to fill SUPPLIER. The result is merged into setUI.
 * The report buttons build a BB03GB03Report over setUI, so SetUp, Window_Loaded and a query must
 * all run before a report has rows.
 */
namespace WPFExcelReport {
    public partial class BB03GB03 : ReflectionStudio.Components.UserControls.DocumentBase {
        #region 变量
        private int ThreadCount = 0;
        public System.Data.OracleClient.OracleConnection OracleDB;
        public global::IntexReptServBLClient proxy;
        public System.Data.OracleClient.OracleCommand orlReadCommand = new System.Data.OracleClient.OracleCommand();
        System.Collections.Generic.Dictionary<string, object> dicParamater;
        private System.Data.DataSet setANINFOR = new System.Data.DataSet();
        public ReflectionStudio.Core.Database.INTEXDataSet setUI;
        /// <summary>
        /// finishedcount is reset on each query; totalrecord is set after each query from the row
        /// count of setUI's ABPOS table.
        /// </summary>
        private int finishedcount = 0;
        private int totalrecord = 0;
        //元数据结果集
        BB03GB03Data m_Data;
        //处理后的结果集
        BB03GB03Data m_DataX;
        public System.Data.DataSet setResult;
        private System.Data.DataRow dwUI;
        private BB03GB03Report m_rpt;
        public System.Data.DataRow dwVKPOS;
        /// <summary>
        /// Stays true only while btnRegenerateLastInv_Click runs its synchronous query, and
        /// btnQuery_Click copies it into m_Data before fetching.
        /// </summary>
        private bool flagRegenerateLastMonthData;
        ExcelX.ExcelLib.ExcelAgent m_exAgent;
        System.Data.DataTable tableUI;
        string LASTINVDATE;
        System.Windows.Controls.DatePicker dateChooser;
        #endregion
        public BB03GB03() {
            InitializeComponent();
            this.Name = "浆缸使用纱线总表";
            this.Title = "浆缸使用纱线总表";
        }
        /// <summary>
        /// Needs the "OracleDB" and "proxy" keys in dicParamater. Any exception, such as a missing
        /// key, is only logged, which leaves m_Data or OracleDB unset for later calls.
        /// </summary>
        public override void SetUp(System.Collections.Generic.Dictionary<string, object> dicParamater) {
            try {
                base.SetUp(dicParamater);
                InitializeComponent();
                this.dicParamater = dicParamater;
                OracleDB = (System.Data.OracleClient.OracleConnection)dicParamater["OracleDB"];
                proxy = (global::IntexReptServBLClient)dicParamater["proxy"];
                orlReadCommand = OracleDB.CreateCommand();
                orlReadCommand.Parameters.Add("OrdNum", System.Data.OracleClient.OracleType.NVarChar).Value = "";
                m_Data = new BB03GB03Data();
                m_Data.OracleDB = OracleDB;
                m_Data.proxy = proxy;
                // A detached one-column table whose NewRow, made in Window_Loaded, carries the lot
                // text into BB03GB03Data.
                tableUI = new System.Data.DataTable("UIData");
                tableUI.Columns.Add("LOT", typeof(string));
                flagRegenerateLastMonthData = false;
            } catch (System.Exception ex) {
                ReflectionStudio.Core.Events.Tracer.Error(ex.StackTrace, ex);
            }
        }
        //查询
        private void btnQuery_Click(object sender, System.Windows.RoutedEventArgs e) {
            try {
                finishedcount = 0;
                setUI.Clear();
                setUI.AcceptChanges();
                string strLOT = txtLOT.Text.Trim();
                // dwUI is never added to tableUI; it only carries the LOT value to GetRawData.
                dwUI["LOT"] = strLOT;
                m_Data.flagRegenerateLastMonthData = flagRegenerateLastMonthData;
                using(new ReflectionStudio.Core.Helpers.LongOperation(this, "读取符合条件的记录")) {
                    setResult = m_Data.BuildWBBST(dwUI);
                    setUI.Merge(setResult);
                    totalrecord = setUI.ABPOS.Rows.Count;
                    // The grid binds to the BB03GB03 table, the name that GetRawData gives to the
                    // fetched rows.
                    MasterDg.DataContext = setUI.Tables["BB03GB03"];
                }
            } catch(System.Exception ex) {
                ReflectionStudio.Core.Events.Tracer.Error(ex.StackTrace, ex);
            }
        }
        //打开关闭窗口动作
        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            try {
                dateChooser = (System.Windows.Controls.DatePicker)base.FindName("DateChooser");
                // TryFindResource gives null when the resource is absent, and then the first query
                // fails at setUI.Clear and is only logged.
                setUI = (ReflectionStudio.Core.Database.INTEXDataSet)this.TryFindResource("iNTEXDataSet");
                dwUI = tableUI.NewRow();
            } catch (System.Exception ex) {
                ReflectionStudio.Core.Events.Tracer.Error(ex.StackTrace, ex);
            }
        }
        public void ItemsControls_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            System.Data.DataRowView dw = null;
            try
            {
                System.Windows.Controls.ItemsControl icSender = sender as System.Windows.Controls.ItemsControl;
                System.ComponentModel.ICollectionView myViewICView = System.Windows.Data.CollectionViewSource.GetDefaultView(icSender.ItemsSource);
                if (e.AddedItems.Count > 0)
                {
                    dw = e.AddedItems[0] as System.Data.DataRowView;
                }
            }
            catch (System.Exception ex)
            {
                ReflectionStudio.Core.Events.Tracer.Error(ex.StackTrace, ex);
            }
        }
        private void Date_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
        }
        //只打印不提示
        private void btnReport_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                string strPrintType = "JustExcel";
                GenerateReport(strPrintType);
            }
            catch (System.Exception ex)
            {
                ReflectionStudio.Core.Events.Tracer.Error(ex.StackTrace, ex);
            }
        }
        //直接打印
        private void btnPrint_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                string strPrintType = "DirectPrint";
                GenerateReport(strPrintType);
            }
            catch (System.Exception ex)
            {
                ReflectionStudio.Core.Events.Tracer.Error(ex.StackTrace, ex);
            }
        }
        //打开打印预览
        private void btnPrintPreview_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                string strPrintType = "OpenExcel";
                GenerateReport(strPrintType);
            }
            catch (System.Exception ex)
            {
                ReflectionStudio.Core.Events.Tracer.Error(ex.StackTrace, ex);
            }
        }
        /// <summary>
        /// Has no try block of its own, so errors reach the button handlers, which log them. The
        /// report reads setUI as it stands, so it prints the rows of the last query; the current
        /// lot text only goes into the sheet title.
        /// </summary>
        public void GenerateReport(string PrintType)
        {
            string strLOT = txtLOT.Text.Trim();
            using (new ReflectionStudio.Core.Helpers.LongOperation(this, "读取符合条件的记录"))
            {
                // Writes LOT into the shared dictionary because the BB03GB03Report constructor
                // reads it from there.
                dicParamater["LOT"] = strLOT;
                // This instance is built only for its exAgent, which the report then reuses, with
                // the Excel application kept hidden.
                m_DataX = new BB03GB03Data(dicParamater);
                m_DataX.exAgent._app.Visible = false;
                m_DataX.OracleDB = OracleDB;
                m_DataX.proxy = proxy;

                m_rpt = new BB03GB03Report(dicParamater);
                m_rpt.dsSource = setUI;
                m_rpt.PrintType = PrintType;
                m_rpt.exAgent = m_DataX.exAgent;
                m_rpt.WriteExcelReport("EXCEL");
            }
        }
        private void txt_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            System.Windows.Controls.TextBox txt = sender as System.Windows.Controls.TextBox;
        }
        /// <summary>
        /// The flag is reset after the call. btnQuery_Click catches its own exceptions, so the
        /// reset still runs when the query fails.
        /// </summary>
        private void btnRegenerateLastInv_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            flagRegenerateLastMonthData = true;
            btnQuery_Click(null,null);
            flagRegenerateLastMonthData = false;
        }
        private void SUMDataGrid_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
        }
    }
    /// <summary>
    /// Fetches and prepares the rows for the screen. Only the parameterless constructor builds
    /// tbWGSummary; the dictionary constructor leaves it null.
    /// </summary>
    public class BB03GB03Data: BaseFunction{
        #region 变量
        /// <summary>
        /// 工单中取出的7套唛头和其他ART
        /// </summary>
        System.Collections.ArrayList ListTris = new System.Collections.ArrayList();
        /// <summary>
        /// 7套唛头的名字
        /// </summary>
        string TrisInclude="";
        /// <summary>
        /// 是否重新生成上月底WW数据
        /// </summary>
        public bool flagRegenerateLastMonthData = false;
        /// <summary>
        /// 到仓发货量的集合
        /// </summary>
        private System.Collections.Generic.List<WGSummary> ListWGSummary;
        /// <summary>
        /// 取数据的线程个数
        /// </summary>
        public int ThreadCount = 0;
        string OrderNum;
        private System.Data.DataTable tbWGSummary = null;
        #endregion
        public BB03GB03Data() {
            tbWGSummary = new System.Data.DataTable("WGGSUM");
            tbWGSummary.Columns.Add("ARTICLE", typeof(string));
            tbWGSummary.Columns.Add("WBBDPART", typeof(string));
            tbWGSummary.Columns.Add("FACTORY", typeof(string));
            tbWGSummary.Columns.Add("WBEWMTR", typeof(double));
            tbWGSummary.Columns.Add("PCNUM", typeof(int));
        }
        public BB03GB03Data(System.Collections.Generic.Dictionary<string, object> DicGlobalPara) : base(DicGlobalPara) {

        }
        /// <summary>
        /// Returns an empty set when the proxy gives back no table. Other failures are logged and
        /// rethrown to BuildWBBST.
        /// </summary>
        public System.Data.DataSet GetRawData(System.Data.DataRow dwUI) {
            System.Data.DataSet setResult = new System.Data.DataSet();
            System.Data.DataSet dsSource = new System.Data.DataSet();
            System.Data.DataTable tableResult = null;
            // Single quotes are doubled before splicing into the LIKE pattern, so "A'B" becomes
            // "A''B". An empty lot gives '%%', which matches every non-null BMBEM.
            string LOT = dwUI["LOT"].ToString().Replace("'", "''");
            try {
                System.Data.OracleClient.OracleCommand orlReadCommand_ABPOS = OracleDB.CreateCommand();
                orlReadCommand_ABPOS.CommandText = "SELECT trim(BMBEM) as BMBEM,TYPE,GABART,GABVAR,GSHANDLNR,"
                 + "  GSGARNBEZ,GABFARBE,GSCBEZ,GPPARTIE,GPSPPART,"
                 + "  GPFBPART,SUPPLIER,GPBESTTYP,GPBESTKRS,GPBESTLFD,GPBESTPOS,GPEINDAT"
                 + "  FROM SIZINGLOT_PROD_PROCESS A "
                 + "  WHERE A.BMBEM LIKE '%" + LOT + "%'";
                // Only the first returned table is used. It is renamed BB03GB03 so the grid and
                // FillInExcelData can find it by name.
                dsSource = Connect2Proxy(orlReadCommand_ABPOS);
                if(dsSource.Tables.Count > 0) {
                    tableResult = dsSource.Tables[0];
                    tableResult.TableName = "BB03GB03";
                    SetDefault(tableResult);
                    byte[] bytes;
                    string ARTSTR = "";
                    string colName;
                    foreach(System.Data.DataRow dwPOSDATA in tableResult.Rows) {
                        colName = "GSHANDLNR";
                        // The text arrives as single-byte characters. ISO-8859-1 turns each
                        // character below 256 back into one byte, and GB2312 then reads those
                        // bytes, so two such characters can become one Chinese character.
                        // Characters above 255 turn into '?' bytes.
                        bytes = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(dwPOSDATA[colName].ToString().Trim());
                        ARTSTR = System.Text.Encoding.GetEncoding("gb2312").GetString(bytes);
                        dwPOSDATA[colName] = ARTSTR;

                        colName = "GSGARNBEZ";
                        bytes = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(dwPOSDATA[colName].ToString().Trim());
                        ARTSTR = System.Text.Encoding.GetEncoding("gb2312").GetString(bytes);
                        dwPOSDATA[colName] = ARTSTR;

                        colName = "GSCBEZ";
                        bytes = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(dwPOSDATA[colName].ToString().Trim());
                        ARTSTR = System.Text.Encoding.GetEncoding("gb2312").GetString(bytes);
                        dwPOSDATA[colName] = ARTSTR;
                        // Runs one more query for each row and writes SUPPLIER straight into
                        // dwPOSDATA. The dataset it returns is ignored here.
                        GetSUPPLIER(dwPOSDATA);
                    }
                    setResult.Merge(dsSource);
                }
            } catch(System.Exception ex) {
                ReflectionStudio.Core.Events.Tracer.Error(ex.StackTrace, ex);
                throw;
            }
            return setResult;
        }

        /// <summary>
        /// The supplier lookup depends on GPBESTTYP, which is compared untrimmed and must exactly
        /// equal "V" or a single space. Any other value runs no query, keeps the row's own SUPPLIER
        /// and returns an empty set.
        /// </summary>
        public System.Data.DataSet GetSUPPLIER(System.Data.DataRow dwPOSDATA) {
            string tableName = "SUPPLIER";
            System.Data.DataSet setResult = new System.Data.DataSet();
            System.Data.DataSet dsResult = new System.Data.DataSet();
            System.Data.DataTable tableResult = null;
            string GPBESTTYP = dwPOSDATA["GPBESTTYP"].ToString();
            string GPBESTKRS = dwPOSDATA["GPBESTKRS"].ToString().Replace("'", "''");
            string GPBESTLFD = dwPOSDATA["GPBESTLFD"].ToString().Replace("'", "''");
            string GPBESTPOS = dwPOSDATA["GPBESTPOS"].ToString().Replace("'", "''");
            try {
                if(GPBESTTYP == "V") {
                    // Replaces the inherited orlReadCommand with a fresh command on each call.
                    orlReadCommand = OracleDB.CreateCommand();
                    orlReadCommand.CommandText = "SELECT DISTINCT TRIM(B.LSNAME1) AS SUPPLIER"
                    + " FROM ABFOLGE A,LIEFDAT B"
                    + "  WHERE A.ABFMANDANT = B.LSMANDANT AND A.ABFLIEFNR = B.LSLIEFNR"
                    + "  AND A.ABFAUFKRS = '" + GPBESTKRS + "'"
                    + " AND A.ABFAUFLFD = '" + GPBESTLFD + "'"
                    + "  AND A.ABFAUFPOS = '" + GPBESTPOS + "' ";
                    dsResult = Connect2Proxy(orlReadCommand);
                    if(dsResult.Tables.Count > 0) {
                        tableResult = dsResult.Tables[0];
                        tableResult.TableName = tableName;
                        byte[] bytes;
                        string strString = "";
                        string colName = "";
                        foreach(System.Data.DataRow dwSUPPLIER in tableResult.Rows) {
                            colName = "SUPPLIER";
                            bytes = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(dwSUPPLIER[colName].ToString().Trim());
                            strString = System.Text.Encoding.GetEncoding("gb2312").GetString(bytes);
                            dwSUPPLIER[colName] = strString;
                            // When several supplier names come back, each overwrites the last, so
                            // the row keeps the final one.
                            dwPOSDATA["SUPPLIER"] = strString;
                        }
                    }
                }
                if(GPBESTTYP == " ") {
                    orlReadCommand = OracleDB.CreateCommand();
                    // For a blank order type, suppliers come from EKPOS rows with EKPSA 'PO' and
                    // from EKSTPOS. UNION ALL keeps duplicates, so the loop below still ends on
                    // the last row.
                    orlReadCommand.CommandText = "SELECT DISTINCT TRIM(B.LSNAME1) AS SUPPLIER"
                    + " FROM EKPOS A,LIEFDAT B"
                    + "  WHERE A.EKPMANDANT = B.LSMANDANT AND A.EKPLIEFNR = B.LSLIEFNR"
                    + "  AND A.EKPSA = 'PO' AND A.EKPAUFKRS = '" + GPBESTKRS + "'"
                    + " AND A.EKPAUFLFD = '" + GPBESTLFD + "'"
                    + "   AND A.EKPAUFPOS = '" + GPBESTPOS + "' "
                    + " UNION ALL "
                    + " SELECT DISTINCT TRIM(B.LSNAME1) AS SUPPLIER"
                    + " FROM EKSTPOS A,LIEFDAT B"
                    + "  WHERE A.EKSTPMANDANT = B.LSMANDANT AND A.EKSTPLIEFNR = B.LSLIEFNR"
                    + "  AND A.EKSTPAUFKRS = '" + GPBESTKRS + "'"
                    + " AND A.EKSTPAUFLFD = '" + GPBESTLFD + "'"
                    + "   AND A.EKSTPAUFPOS = '" + GPBESTPOS + "' ";
                    dsResult = Connect2Proxy(orlReadCommand);
                    if(dsResult.Tables.Count > 0) {
                        tableResult = dsResult.Tables[0];
                        tableResult.TableName = tableName;
                        byte[] bytes;
                        string strString = "";
                        string colName = "";
                        foreach(System.Data.DataRow dwSUPPLIER in tableResult.Rows) {
                            colName = "SUPPLIER";
                            bytes = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(dwSUPPLIER[colName].ToString().Trim());
                            strString = System.Text.Encoding.GetEncoding("gb2312").GetString(bytes);
                            dwSUPPLIER[colName] = strString;
                            dwPOSDATA["SUPPLIER"] = strString;
                        }
                    }
                }
                setResult.Merge(dsResult);
            } catch(System.Exception ex) {
                ReflectionStudio.Core.Events.Tracer.Error(ex.StackTrace, ex);
                throw;
            }
            return setResult;
        }

        /// <summary>
        /// Raises a start status, fetches the rows and raises a finished status. On failure it logs
        /// with the ABPOS prefix, skips the finished status and returns an empty set instead of
        /// throwing.
        /// </summary>
        public System.Data.DataSet BuildWBBST(System.Data.DataRow dwUI) {
            string strStatus = "查询完成";
            System.Data.DataSet setResult = new System.Data.DataSet();
            System.Data.DataSet dsResult = new System.Data.DataSet();
            try {
                ReflectionStudio.Core.Events.EventDispatcher.Instance.RaiseStatus("查询开始", ReflectionStudio.Core.Events.StatusEventType.Start);
                dsResult = GetRawData(dwUI);
                setResult.Merge(dsResult);
                ReflectionStudio.Core.Events.EventDispatcher.Instance.RaiseStatus(strStatus, ReflectionStudio.Core.Events.StatusEventType.Finished);
            } catch(System.Exception ex) {
                ReflectionStudio.Core.Events.Tracer.Error(ABPOS + ex.StackTrace, ex);
            }
            return setResult;
        }
    }
    /// <summary>
    /// Writes the BB03GB03 table into a new sheet of a fixed template workbook.
    /// </summary>
    public class BB03GB03Report : BaseReport{
        public BB03GB03Report() {
        }
        public BB03GB03Report(System.Collections.Generic.Dictionary<string, object> dicParamater)
            : base(dicParamater) {
            // The dictionary must hold LOT, Company and ExcelFile, or the constructor throws. The
            // ExcelFile value is overwritten on the next line by the fixed template name.
            this.LOT = dicParamater["LOT"].ToString().Trim();
            this.strCompany = dicParamater["Company"].ToString().Trim();
            this.strExcelFile = dicParamater["ExcelFile"].ToString().Trim();
            this.strExcelFile = @"ZENVAREL\ZENVARELPlanningReport.xls";

            // This order sets the sheet columns: BMBEM goes into column 1 and GPEINDAT into column
            // 16. GPBESTTYP is fetched but not exported.
            columns.Add(@"BMBEM");
            columns.Add(@"TYPE");
            columns.Add(@"GABART");
            columns.Add(@"GABVAR");
            columns.Add(@"GSHANDLNR");
            columns.Add(@"GSGARNBEZ");
            columns.Add(@"GABFARBE");
            columns.Add(@"GSCBEZ");
            columns.Add(@"GPPARTIE");
            columns.Add(@"GPSPPART");
            columns.Add(@"GPFBPART");
            columns.Add(@"SUPPLIER");
            columns.Add(@"GPBESTKRS");
            columns.Add(@"GPBESTLFD");
            columns.Add(@"GPBESTPOS");
            columns.Add(@"GPEINDAT");
        }
        private string LOT;
        string strCompany = "ZENVAREL";
        string strExcelFile = "";
        string sheetName = "";
        string Standard = @"BB03GB03";
        #region 变量
        string filePath = @"C:\intex.w\Report\ZENVAREL\ZENVARELPlanningReport.xls";
        #endregion
        /// <summary>
        /// Writes one sheet row per data row as text, from rowStart and colStart. With the
        /// defaults, the first record fills row 2, columns 1 to 16, and the second fills row 3. A
        /// column missing from the table throws, and the error is logged and rethrown.
        /// </summary>
        public void FillInExcelData(System.Collections.ArrayList columns, System.Data.DataSet setSoruce, int rowStart=2,int colStart=1){
            try {
                int rowNo = rowStart;
                int colNo = colStart;
                System.Data.DataTable dt = setSoruce.Tables[@"BB03GB03"];
                foreach(System.Data.DataRow dr in dt.Rows) {
                    colNo = colStart;
                    foreach(string column in columns) {
                        exAgent.SetCellValue(rowNo, colNo, dr[column].ToString());
                        colNo += 1;
                    }
                    rowNo += 1;
                }
            } catch(System.Exception ex) {
                ReflectionStudio.Core.Events.Tracer.Error(ex.StackTrace, ex);
                throw;
            }
        }
        /// <summary>
        /// Scans sheet rows 3 to 49 and hides each row whose trimmed text in columns 5 to 6 is
        /// exactly "0"; picQty counts the hidden rows.
        /// </summary>
        private void HideNullRows() {
            int picQty = 0;
            int beginRow, endRow, beginCol, endCol;
            try {
                picQty = 0;
                beginRow = 1; beginCol = 1;
                object tmp = exAgent.GetCellValue(1, 1);
                beginRow = 3; endRow = 49;
                beginCol = 5; endCol = 6;
                int r = beginRow;
                while(r <= endRow) {
                    tmp = exAgent.GetRangeValue(r, r, beginCol, endCol).Trim();
                    if((string)tmp == "0") {
                        picQty += 1;
                        exAgent.HideRows(r, beginCol, r, endCol);
                    }
                    r += 1;
                }
            } catch(System.Exception ex) {
                ReflectionStudio.Core.Events.Tracer.Error(ex.StackTrace, ex);
            }
        }
        /// <summary>
        /// Opens the template at C:\intex.w\Report\ZENVAREL\ZENVARELPlanningReport.xls. It then
        /// adds a sheet titled from the lot, fills it from dsSource and hands off to the base
        /// WriteExcelReport. The local sheetName and filePath shadow the fields of the same names.
        /// </summary>
        public override void WriteExcelReport(string fileType) {
            string reportTitle = "";
            string tmp = "";
            string sheetName = @"BB03GB03";

            strExcelFile = @"ZENVAREL\ZENVARELPlanningReport.xls";
            string filePath = @"C:\intex.w\Report\" + strExcelFile;
            exAgent.Open(filePath);
            exAgent.Company = strCompany;
            exAgent.strExcelFile = strExcelFile;
            reportTitle = "Planning\\" + LOT + @"使用纱线总表.xls";
            // Makes a time stamp without colons, so "14:05" becomes "1405". The text follows the
            // current culture's short time format.
            tmp = System.DateTime.Now.ToShortTimeString().Replace(":", "");
            exAgent.CreateNewSheet(reportTitle, sheetName, tmp);
            FillInExcelData(columns, dsSource);
            base.WriteExcelReport(fileType);
        }
    }
}
