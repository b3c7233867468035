    /*
     * Builds yearly first-pass-yield and defect-analysis Excel workbooks for five test stages over
     * an April-to-March period that the constructor fixes once. Each button handler reads the
     * stage's test rows and defect rows, opens an ExcelDoc and writes the overall FPY table and a
     * product-by-month matrix. It then calls the shared Generate helpers, adds a raw-data sheet
     * and closes the workbook. All counts come from in-memory LINQ filters on month number,
     * device_type and result. The helpers share the form's cursor fields, section counter and
     * layout start rows, and the per-product helpers move those rows forward, so
     * setDefaultParameters must run before every report.
     */
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.OleDb;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using com.dalrodor.lmview.ado;

    namespace LMView
    {
        /// <summary>    
        /// This form is used
        ///     - to generate the yearly FPY and defect analysis reports in Excel for each test stage
        /// </summary>
        public partial class GenerateTestReport : Form
        {
            #region Declarations
            /// <summary>
            /// Object of ExcelDoc class for excel operations
            /// </summary>
            ExcelDoc excell_app;
            /// <summary>
            /// lstDefects contains list of all defects
            /// </summary>
            List<com.dalrodor.lmview.ado.Defect> lstDefects;

            /// <summary>
            /// The X and Y names do not mean column and row. Every addData call in this form passes
            /// the row first and the column second, as the month loops show by stepping the first
            /// argument down the sheet. So the report title goes to row 3, column 3, and the target
            /// label goes to row 2, column 6 with its value in column 7, on the same row as the
            /// date stamp.
            /// </summary>
            int reportHederX = 3;
            int reportHederY = 3;
            int reportTargetX = 2;
            int reportTargetY = 6;
            /// <summary>
            /// Thirteen labels: the twelve fiscal months plus a final "Upto the Month" row for the
            /// cumulative totals. Row-based tables write the totals row exactly arrIntMonths.Length
            /// rows below the first month, so that row lines up with this thirteenth label.
            /// </summary>
            string[] arrStrMonths = { "April", "May", "June", "July", "August", "September", "October", "November", "December", "January", "February", "March", "Upto the Month" };
            /// <summary>
            /// Calendar month numbers in fiscal order, April to March. Rows are matched only by
            /// DateTime.Month, not by year. This works only because the queries return a single
            /// April–March window, where each month number occurs once.
            /// </summary>
            int[] arrIntMonths = { 4, 5, 6, 7, 8, 9, 10, 11, 12, 1, 2, 3 };

            /// <summary>
            /// Shared write cursor for all helpers. Each Generate method assigns iRow and iColumn
            /// before writing, so after a call their values only say where that helper stopped. The
            /// one value read back on purpose is the row that
            /// GenerateDefectInjectionStageProductWiseReport returns, which is iRow at the moment
            /// it finishes.
            /// </summary>
            int iRow = 0;
            int iColumn = 0;
            /// <summary>
            /// One data-access object per test stage, created with the form and reused by every run
            /// on it. A single-report handler uses only its own stage's object; the all-reports
            /// handler uses all five in turn.
            /// </summary>
            JobcardTestRecordADO objJobcardTestRecordADO = new JobcardTestRecordADO();
            CalibrationTestRecordADO objCalibrationTestRecordADO = new CalibrationTestRecordADO();
            RampTestRecordADO objRampTestRecordADO = new RampTestRecordADO();
            _7dayTestRecordADO obj_7dayTestRecordADO = new _7dayTestRecordADO();
            NormalBatchRecordADO objNormalBatchRecordADO = new NormalBatchRecordADO();
            /// <summary>
            /// Read only in the constructor, to load the defect master list into lstDefects.
            /// </summary>
            DefectADO objDefectADO = new DefectADO();
            /// <summary>
            /// Excel number format passed with the generation timestamp and, on the raw sheet, with
            /// each value of the stage's date column. The cell text still comes from ToString on
            /// the C# side, and the format travels alongside it.
            /// </summary>
            string strExcelDateFormat = "mm/dd/yyyy hh:mm:ss";
            /// <summary>
            /// Custom DateTime format used with endDateTime.ToString in each title, so the title
            /// names the last month the period covers rather than the month the report is run.
            /// </summary>
            string strMonthFormat = "MMMMM";

            /// <summary>
            /// The fixed start rows below lay the sheet out as stacked blocks: overall FPY from row
            /// 6, per-product FPY from row 23, per-product FPY detail from row 44, then the defect,
            /// defect-by-product, category and injection-stage tables. Moving one block means
            /// checking that it still fits before the next.
            /// </summary>
            int stratTableDefect = 117;
            /// <summary>
            /// First row of the first per-product defect block. GenerateDefectProductWiseReport
            /// writes a block here and then adds tableDefectProductHeight, so blocks start at 144,
            /// 174, 204 and 234. A fifth product would start at 264, and its header row would fall
            /// on 265, the title row of the category table, so this layout holds four products.
            /// </summary>
            int stratTableDefectProduct = 144;
            /// <summary>
            /// Title row of the all-products injection-stage table. The per-product method adds the
            /// block height before it writes each product, so those blocks start at 337, 349, 361
            /// and so on, and the skipped-device list goes below the last of them.
            /// </summary>
            int stratTableInjectionStage = 325;
            /// <summary>
            /// Row height reserved for each per-product injection-stage block. The start row is
            /// advanced by this much before each product is written.
            /// </summary>
            int stratTableInjectionStageHeight = 12;
            /// <summary>
            /// Title row of the all-products category table. Its contribution row ends at 269 plus
            /// the number of categories, so with the first product block at 277 there is room for
            /// at most seven categories. The per-product method moves this field forward, so the
            /// all-products table must be written first in each report.
            /// </summary>
            int stratTableDefectCategory = 265;
            /// <summary>
            /// Column of the first text column in every table, which holds the month or code
            /// labels. GenerateSkipedRecords also adds it to a row number, where it acts as a
            /// two-row gap.
            /// </summary>
            int defaultColumn = 2;
            /// <summary>
            /// First month column in the defect, category and injection-stage tables, after the
            /// code in column 2 and the description in column 3. The twelve month columns take 4 to
            /// 15, the year total 16 and the contribution 17.
            /// </summary>
            int defaultDefectColumn = 4;
            /// <summary>
            /// Column A holds the section numbers, such as 3 or 3.1, beside each table title.
            /// </summary>
            int NumberColumn = 1;
            /// <summary>
            /// Main section number. Only the PCB handler resets and increments it. The helpers
            /// write its current value beside each main title and count .1 steps from it for the
            /// per-product titles.
            /// </summary>
            int StartNumber = 1;
            /// <summary>
            /// Sub-sections are numbered from the section number in steps of 0.1. For example,
            /// section 2 has per-product parts 2.1, 2.2, 2.3.
            /// </summary>
            double IncrementNumber = 0.1;
            /// <summary>
            /// First month row of the first per-product FPY detail block. Each later product block
            /// is placed 18 rows lower: title, header, 12 months, totals, and spacing.
            /// </summary>
            int fpyProductWiseReportRow = 44;
            /// <summary>
            /// Row height of each per-product defect block. The block needs lstDefects.Count + 5
            /// rows (title, header, blank, one row per defect, total and contribution), so it fits
            /// while there are at most 25 defects.
            /// </summary>
            int tableDefectProductHeight = 30;
            /// <summary>
            /// Row height of each per-product category block. The block needs the number of
            /// distinct categories + 5 rows, so it fits while there are at most 7 categories.
            /// </summary>
            int stratTableDefectCategoryeHeight = 12;
            /// <summary>
            /// Used as both the row and the column of the "Date :" label, so the label lands in row
            /// 2, column 2 and the timestamp in row 2, column 3.
            /// </summary>
            int dateHeaderRow = 2;

            /// <summary>
            /// startYear fixes the fiscal year for every label, and endYear only serves the
            /// constructor's end-date calculation. Titles and month headers build the second year
            /// as startYear + 1. So a January run, which moves endYear back to startYear, still
            /// labels the year correctly, for example "2024-25".
            /// </summary>
            int startYear = 0;
            int endYear = 0;

            /// <summary>
            /// Foreground colours are passed as the last argument of each addData call. The
            /// horizontal header colour is used for column headers and labels, the vertical one for
            /// month and code labels, the result colour for percentages, totals and failed raw
            /// records, and the null colour for the "-" cells.
            /// </summary>
            Color headerBackColor = Color.Silver;
            Color headerForeColor = Color.Navy;
            Color tableHorizontalHeaderForeColor = Color.SaddleBrown;
            Color tableVarticalHeaderForeColor = Color.SteelBlue;
            Color dataBackColor = Color.White;
            Color tableDataForeColor = Color.Navy;
            Color tableResultDataForeColor = Color.IndianRed;
            Color resultBackColor = Color.Silver;
            Color resultForeColor = Color.Silver;
            Color backColor = Color.White;
            Color tableMainHeaderForeColor = Color.SteelBlue;
            Color tableNullDataForeColor = Color.Black;

            /// <summary>
            /// startDateTime
            /// </summary>
            DateTime startDateTime;
            /// <summary>
            /// endDateTime
            /// </summary>
            DateTime endDateTime;

            #endregion Declarations

            #region Constructor
            /// <summary>        
            /// Default construtor, this initializes controls
            /// </summary>
            public GenerateTestReport()
            {
                // Load the defect master list once per form instance. Every defect, category and
                // injection-stage table lists all of these rows, whether or not they occurred in
                // the period.
                InitializeComponent();
                lstDefects = objDefectADO.GetAllDefects();
                // The report period is a fiscal year from 1 April of startYear to 31 March of the
                // following year. That matches the April-first order of arrIntMonths.
                startYear = ReportFunctions.GetYear();
                endYear = startYear + 1;
                // When the fiscal year is already over, the end stays at 31 March with no time
                // part, which is midnight at the start of that day. The trimmed end below carries
                // 23:59:59. Whether records later on 31 March are included depends on how the
                // record queries compare against this bound.
                startDateTime = new DateTime(startYear, 4, 1);
                endDateTime = new DateTime(endYear, 3, 31);
                // If the fiscal year has not ended yet, the period is cut back to the end of the
                // previous calendar month, so a partly finished month is never reported.
                if (endDateTime > DateTime.Now)
                {
                    // Only today's month matters here. The day is replaced below by the last day
                    // of the previous month.
                    int month = DateTime.Now.Month;
                    // This starting value is always overwritten by DaysInMonth before it is used.
                    int day = 30;
                    // In January the previous month is December of the year before. endYear was
                    // startYear + 1, so decrementing it gives startYear. For example, a run on 15
                    // January of startYear + 1 ends the period on 31 December of startYear at
                    // 23:59:59.
                    if (month == 1)
                    {
                        month = 12;
                        endYear--;
                    }
                    else
                    {

                        // For any other month the period ends in the current calendar year. For
                        // example, a run on 10 August ends it on 31 July at 23:59:59.
                        endYear = DateTime.Now.Year;
                        month--;
                    }
                    // DaysInMonth allows for month length and leap years. For example, February of
                    // a leap year gives 29.
                    day = DateTime.DaysInMonth(endYear, month);
                    // Edge case: a run during April of startYear takes the else branch with month
                    // 4. The end then becomes 31 March of startYear at 23:59:59, which is earlier
                    // than startDateTime. The period is empty and every table shows no data.
                    endDateTime = new DateTime(endYear, month, day, 23, 59, 59);
                }
           }                

                #endregion Constructor

            #region Helper Methods
            /// <summary>
            /// Reset every layout row and column that the per-product methods advance as they
            /// write. Without this, a second report generated from the same form would start its
            /// product blocks where the previous report stopped.
            /// </summary>
            private void setDefaultParameters()
            {
                // These literals must stay equal to the field initialisers above. The three block
                // heights and the two default columns are never changed by the shown methods, but
                // they are reset here along with the start rows that are. StartNumber, iRow and
                // iColumn are not reset here.
                stratTableDefect = 117;
                stratTableDefectProduct = 144;
                stratTableInjectionStage = 325;
                stratTableInjectionStageHeight = 12;
                stratTableDefectCategory = 265;
                defaultColumn = 2;
                defaultDefectColumn = 4;
                fpyProductWiseReportRow = 44;
                tableDefectProductHeight = 30;
                stratTableDefectCategoryeHeight = 12;
            }

            #region Jobcard report
            /// <summary>
            /// Builds the PCB (job card) yearly report workbook. The steps run in a fixed order,
            /// because each one writes to fixed rows that the others leave free.
            /// </summary>
            private void btnPcbTestReport_Click(object sender, EventArgs e)
            {
                // Everything from opening the workbook to closing it is inside one try. If
                // anything throws, closeApp, which saves the workbook, is skipped for that run.
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // The form is disabled while the workbook is built, so a second click cannot
                    // start another report on the shared excell_app. It is re-enabled after the
                    // try/catch whether or not generation failed.
                    this.Enabled = false;
                    // These are the column names the stage's record query returns. The LINQ
                    // filters cast the date column to DateTime, the result column to bool and
                    // device_type to string, so a DBNull or a different type in any row throws and
                    // ends the run in the catch below. The defect table is filtered with the same
                    // date column name, so its query must use that name too.
                    string sDateField = "test_pass_date";
                    string sResultField = "test_result";
                    string sTestType = "Jobcard";
                    string sTestTypeLongName = "PCB";
                    // Section numbers start from 1 for each report. Sections 1 and 2 are written
                    // here, and the helpers continue the numbering.
                    StartNumber = 1;
                    // A new ExcelDoc is created per click, so nothing carries over from an earlier
                    // report except the form's own fields.
                    excell_app = new ExcelDoc();
                    // CreateDirectory supplies the output folder. The workbook is named by
                    // sTestType in openApp and closeApp.
                    string sPath = excell_app.CreateDirectory();
                    // The workbook is opened before any data is read. openApp and closeApp receive
                    // the same folder and name, so the saved file matches the one opened.
                    excell_app.openApp(sPath, sTestType);

                    // Must run before any block is written, because the per-product methods start
                    // from these fields.
                    setDefaultParameters();

                    // One query covers the whole period. Every table below filters these rows in
                    // memory by month, product and result, and no further database calls are made
                    // for them.
                    DataTable objDataTable = objJobcardTestRecordADO.GetJobCardRecordForMonthAndYear(startDateTime, endDateTime);
                    excell_app.addData(dateHeaderRow, dateHeaderRow, "Date :", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(dateHeaderRow, dateHeaderRow + 1, System.DateTime.Now.ToString(Constants.DATE_AND_TIME_FORMAT), "", "", strExcelDateFormat, headerForeColor);

                    excell_app.addData(reportTargetX, reportTargetY, "Target : ", "", "", "", tableHorizontalHeaderForeColor);
                    // The target is written as a fraction with a percentage format. For example, a
                    // target of 95 is stored as 0.95 and shown as 95%.
                    double value = JobCardConstants.Target / 100.0;
                    excell_app.addData(reportTargetX, reportTargetY + 1, Convert.ToString(value), "", "", JobCardConstants.strPercentageFormate, headerForeColor);

                    // Row 6 holds section 1's title. The FPY table header goes on row 7, and
                    // GenerateFpyAllProduct fills rows 8 to 20.
                    int iRowCounter = 6;
                    int iColumnCounter = defaultColumn;
                    // strEndYear comes from startYear rather than endYear, so it is always the
                    // second calendar year of the fiscal year, even after the constructor moved
                    // endYear.
                    string strEndYear = Convert.ToString(startYear + 1);
                    // The year label uses the last two digits of the end year. For example,
                    // startYear 2024 gives "2024-25". The month is the last month of the period.
                    excell_app.addHeader(reportHederX, reportHederY, "First Pass Yield (FPY) at LM " + sTestTypeLongName + " Testing in the year " + startYear.ToString() + "-" + strEndYear.Substring(2, 2) + " upto " + endDateTime.ToString(strMonthFormat), "", "", "", tableResultDataForeColor);
                    // For the first two sections only this handler writes a number in column 1.
                    // The helper sections get a number in every report.
                    excell_app.addData(iRowCounter, NumberColumn, StartNumber.ToString(), "", "", "", tableMainHeaderForeColor);
                    excell_app.addData(iRowCounter, iColumnCounter++, "FPY over all LM Products", "", "", "", tableMainHeaderForeColor);
                    iRowCounter++;
                    // The helper writes its header on the row passed in but puts the months from
                    // row 8 regardless, so a value other than 7 would split the header from its
                    // data.
                    GenerateFpyAllProduct(objDataTable, iRowCounter, sDateField, sResultField);

                    // Row 23 is the fixed start of the product matrix, three rows below the
                    // overall table's totals row (20).
                    iRowCounter = 23;
                    iColumnCounter = defaultColumn;
                    // StartNumber becomes 2 for the product matrix, and GenerateProductWiseReport
                    // later numbers its blocks 2.1, 2.2 and so on from it.
                    StartNumber++;
                    excell_app.addData(iRowCounter, NumberColumn, StartNumber.ToString(), "", "", "", tableMainHeaderForeColor);
                    excell_app.addData(iRowCounter, iColumnCounter++, "FPY% by LM PCB/Product", "", "", "", tableMainHeaderForeColor);
                    iRowCounter++;

                    iColumnCounter = 2;
                    // Row 24 holds the months header in column 2, then one product description per
                    // product from column 3 onward.
                    excell_app.addData(iRowCounter, iColumnCounter++, "Months (" + startYear.ToString() + " - " + (startYear + 1).ToString() + ")", "", "", "", tableHorizontalHeaderForeColor);
                    // Enum.GetValues returns the products ordered by their underlying values. That
                    // order fixes the column order here and the block order in every per-product
                    // table.
                    Array arrEnumProducts = Enum.GetValues(typeof(JobCardConstants.enumProducts));
                    int iEnumProductsRow = iRowCounter;
                    // The row below the description holds the enum name, so each product column is
                    // labelled both ways.
                    int cProducts = iEnumProductsRow + 1;
                    for (int iIndex = 0; iIndex < arrEnumProducts.Length; iIndex++)
                    {
                        // The description, not the enum name, is compared with device_type. C#
                        // string equality is exact and case-sensitive, so a product whose stored
                        // device_type differs in case or spacing gets no counts.
                        string sValue = CommonFunctions.GetEnumDescription((Enum)arrEnumProducts.GetValue(iIndex));
                        excell_app.addData(iEnumProductsRow, iColumnCounter, sValue, "", "", "", tableHorizontalHeaderForeColor);
                        excell_app.addData(cProducts, iColumnCounter, arrEnumProducts.GetValue(iIndex).ToString(), "", "", "", tableHorizontalHeaderForeColor);
                        // Each product's monthly cells start one row below 25, at 26 for April.
                        // This is the same row where the month labels are written afterwards.
                        iRowCounter = 25;
                        double dmronthstagetestcount = 0;
                        double dmronthstagetestpassCount = 0;

                        // Example of the cut-off below: a run in August writes April to July (m =
                        // 0 to 3) and stops at m = 4. A run in April stops at once, so the
                        // product's totals are 0/0 and show 0. The cut-off uses today's month even
                        // when the period is an earlier fiscal year, so later months of that year
                        // stay blank too.
                        for (int m = 0; m < arrIntMonths.Length; m++)
                        {
                            // The PCB product matrix stops at the current calendar month, so later
                            // months of the fiscal year stay blank. The other test stages loop
                            // over all twelve months.
                            if (arrIntMonths[m] == DateTime.Now.Month)
                            {
                                break;
                            }
                            // Both queries are deferred. Each Count() call below runs the filter
                            // again over every record row, so one month scans the table several
                            // times.
                            var cteststagetestcount = from dr in objDataTable.Rows.Cast<DataRow>()
                                                      where ((DateTime)dr[sDateField]).Month == arrIntMonths[m]
                                                      && (string)dr["device_type"] == sValue
                                                      select dr;

                            var cstagetestpassCount = from dr in objDataTable.Rows.Cast<DataRow>()
                                                      where ((DateTime)dr[sDateField]).Month == arrIntMonths[m]
                                                      && (string)dr["device_type"] == sValue
                                                      && (bool)dr[sResultField] == true
                                                      select dr;
                            // The row moves down before the empty check. A month with no tests
                            // therefore leaves its cell blank, and the next month still lands on
                            // its own row.
                            iRowCounter++;
                            if (cteststagetestcount.Count() > 0)
                            {
                                // The running totals add only months that had tests. They feed the
                                // Upto the Month cell written after the loop.
                                dmronthstagetestcount += cteststagetestcount.Count();
                                dmronthstagetestpassCount += cstagetestpassCount.Count();
                                double d = 0.0;
                                // Integer division truncates the monthly percentage. For example,
                                // 7 passes out of 9 gives 77.
                                d = (cstagetestpassCount.Count() * 100) / cteststagetestcount.Count();
                                excell_app.addData(iRowCounter, iColumnCounter, d.ToString(), "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                            }
                        }
                        double dTotalPercentage = 0;
                        // Double division of the running totals. 0/0 gives NaN rather than an
                        // exception when a product had no tests all year; that case is written as
                        // 0 below.
                        dTotalPercentage = (dmronthstagetestpassCount * 100) / dmronthstagetestcount;

                        // Row 38 is 25 + 12 + 1, the "Upto the Month" label row.
                        iRowCounter = 25 + arrIntMonths.Length + 1;
                        if (double.IsNaN(dTotalPercentage))
                        {
                            dTotalPercentage = 0;
                            excell_app.addData(iRowCounter, iColumnCounter++, dTotalPercentage.ToString(), "", "", JobCardConstants.strDoubleFormate, tableDataForeColor);
                        }
                        else
                            excell_app.addData(iRowCounter, iColumnCounter++, dTotalPercentage.ToString(), "", "", JobCardConstants.strDoubleFormate, tableDataForeColor);
                        // Together with the increment inside addData, each product advances the
                        // column by two. Products therefore sit in columns 3, 5, 7 and so on, with
                        // a blank column between them, and the header cells above use the same
                        // counter so they stay aligned. The row increment has no effect, since the
                        // next product resets the row to 25.
                        iRowCounter++;
                        iColumnCounter++;
                    }

                    // Month labels go in column 2 from row 26: April at 26, March at 37, and "Upto
                    // the Month" at 38 beside the totals.
                    iColumnCounter = defaultColumn;
                    iRowCounter = 26;

                    for (int index = 0; index < arrStrMonths.Length; index++)
                    {
                        excell_app.addData(iRowCounter++, iColumnCounter, arrStrMonths[index], "", "", "", tableVarticalHeaderForeColor);
                    }

                    // Defect rows are fetched separately from test records. All defect tables and
                    // the defects-per-unit column count from them.
                    DataTable objDefectTable = objJobcardTestRecordADO.GetJobCardDefectRecords(startDateTime, endDateTime);
                    // The product FPY detail runs before the defect tables because it needs both
                    // the record and defect tables.
                    GenerateProductWiseReport(objDataTable, objDefectTable, sDateField, sResultField);
                    // Each StartNumber++ gives the next main section its number. The per-product
                    // tables inside a section use .1 steps from it.
                    StartNumber++;
                    // In this report the defect tables get section 3 with parts 3.1, 3.2 and so
                    // on, the categories section 4 and the injection stages section 5, each with
                    // per-product parts. In the category and injection pairs, the all-products
                    // table must run before its per-product partner, because the partner moves the
                    // shared start row.
                    GenerateDefectWiseReport(objDefectTable, sDateField);
                    GenerateDefectProductWiseReport(objDefectTable, sDateField);
                    StartNumber++;
                    GenerateDefectCategoryWiseReport(objDefectTable, sDateField);
                    GenerateDefectCategoryProductWiseReport(objDefectTable, sDateField);
                    StartNumber++;
                    GenerateDefectInjectionStageWiseReport(objDefectTable, sDateField);
                    GenerateDefectInjectionStageProductWiseReport(objDefectTable, sDateField);
                    // The raw sheet is added last, after all summary blocks are on the main sheet.
                    GenerateCommonTable(sPath, objDataTable, objDefectTable, excell_app, sTestType, sResultField, sDateField);
                    // closeApp saves the workbook under sPath and the test-type name.
                    excell_app.closeApp(sPath, sTestType);
                    this.Cursor = Cursors.Default;
                    // The message appears only after closeApp returns, and it names the folder the
                    // workbook went to.
                    MessageBox.Show("Report generated successfully.\nLocation = " + sPath);

                }
                catch (Exception ex)
                {
                    // Any failure, such as a DBNull in a date or result column, is reported only
                    // as a generic message. Nothing written so far is closed.
                    MessageBox.Show("Error during report generation.");
                }
                this.Enabled = true;
            }

            /// <summary>
            /// Adds a raw-data sheet named "CommonTable" + the test type. It holds every record
            /// row, followed by every row of the second table, with column names as headers.
            /// </summary>
            private void GenerateCommonTable(string path, DataTable objRecordTable, DataTable objDefectTable, ExcelDoc excell, string sTestType, string sResultField, string sDateField)
            {
                // For example, the PCB report's raw sheet is named "CommonTableJobcard".
                sTestType = "CommonTable" + sTestType;
                excell.AddNewWorkSheet(sTestType);
                // Layout: "Records :" in row 1, the column names in row 3, row 4 left blank and
                // the data from row 5. There is one sheet row per DataRow and one column per
                // DataColumn, in table order.
                int iRowCounter = 1;
                int iColumnCounter = 1;
                excell.addDataToNewWorkSheet(iRowCounter, iColumnCounter, "Records :", "", "", "", tableMainHeaderForeColor);
                iRowCounter = 3;
                for (int iCol = 0; iCol < objRecordTable.Columns.Count; iCol++)
                {
                    excell.addDataToNewWorkSheet(iRowCounter, iColumnCounter, objRecordTable.Columns[iCol].ColumnName ?? "", "", "", "", tableHorizontalHeaderForeColor);
                    iColumnCounter++;
                }
                iRowCounter++;
                iColumnCounter = 1;
                // The row counter moves before each row is written, which gives the blank row 4.
                // ToString on a DBNull value gives an empty string, so empty database fields
                // become empty cells; the ?? only matters for a real null.
                for (int iRow = 0; iRow < objRecordTable.Rows.Count; iRow++)
                {
                    iRowCounter++;
                    iColumnCounter = 1;
                    // Passed rows keep the main header colour.
                    Color clrForeColor = tableMainHeaderForeColor;
                    // Records that failed are written in the result colour so they stand out.
                    // Convert.ToBoolean throws on DBNull, and that would abort the whole report.
                    if (Convert.ToBoolean(objRecordTable.Rows[iRow][sResultField]) == false)
                    {
                        clrForeColor = tableResultDataForeColor;
                    }
                    // Unlike the defect section below, this loop has no per-row try. A failure
                    // here ends the whole report in the caller's catch.
                    for (int iColRecord = 0; iColRecord < objRecordTable.Columns.Count; iColRecord++)
                    {
                        // Only the date column gets the Excel date format; every other value is
                        // written as text from ToString().
                        if (objRecordTable.Columns[iColRecord].ColumnName == sDateField)
                            excell.addDataToNewWorkSheet(iRowCounter, iColumnCounter, objRecordTable.Rows[iRow][iColRecord]?.ToString() ?? "", "", "", strExcelDateFormat, clrForeColor);
                        else
                            excell.addDataToNewWorkSheet(iRowCounter, iColumnCounter, objRecordTable.Rows[iRow][iColRecord]?.ToString() ?? "", "", "", "", clrForeColor);
                        iColumnCounter++;
                    }
                }

                // Leaves two blank rows between the record section and the defect section.
                iRowCounter = iRowCounter + 3;
                iColumnCounter = 1;

                // Example: with an empty record table the header is on row 3 and the cursor moves
                // to row 4, so "Defects :" lands on row 7.
                excell.addDataToNewWorkSheet(iRowCounter, iColumnCounter, "Defects :", "", "", "", tableMainHeaderForeColor);
                if (objDefectTable.Rows.Count > 0)
                {
                    // Defect column names go two rows below the label, and the first defect row is
                    // at the label row + 4. This leaves a blank row on each side of the header, as
                    // in the record section.
                    iRowCounter = iRowCounter + 2;
                    for (int iCol = 0; iCol < objDefectTable.Columns.Count; iCol++)
                    {
                        excell.addDataToNewWorkSheet(iRowCounter, iColumnCounter, objDefectTable.Columns[iCol].ColumnName ?? "", "", "", "", tableHorizontalHeaderForeColor);
                        iColumnCounter++;
                    }
                    iRowCounter++;
                    iColumnCounter = 1;
                    for (int iRow = 0; iRow < objDefectTable.Rows.Count; iRow++)
                    {
                        iRowCounter++;
                        iColumnCounter = 1;
                        // A failure while writing one row only shows a message box and goes on
                        // with the next row, so the sheet is still saved.
                        try
                        {
                            for (int iCol = 0; iCol < objDefectTable.Columns.Count; iCol++)
                            {
                                // The record table's date column name is used here too. A column
                                // of the second table gets the date format only when it has that
                                // same name.
                                if (objDefectTable.Columns[iCol].ColumnName == sDateField)
                                    excell.addDataToNewWorkSheet(iRowCounter, iColumnCounter, objDefectTable.Rows[iRow][iCol]?.ToString() ?? "", "", "", strExcelDateFormat, tableMainHeaderForeColor);
                                else
                                    excell.addDataToNewWorkSheet(iRowCounter, iColumnCounter, objDefectTable.Rows[iRow][iCol]?.ToString() ?? "", "", "", "", tableMainHeaderForeColor);
                                iColumnCounter++;
                            }
                        }
                        catch (Exception ex)
                        {
                            // The message shows the exception text. The rest of that row's cells
                            // are skipped, because the exception leaves the column loop at the
                            // failing cell.
                            MessageBox.Show(ex.Message);
                        }
                    }
                }
                else
                {
                    // An empty second table writes a single message line in place of headers.
                    iRowCounter = iRowCounter + 2;
                    excell.addDataToNewWorkSheet(iRowCounter, iColumnCounter, "Congratulations! No defects availbale.", "", "", "", tableHorizontalHeaderForeColor);
                }
            }

            /// <summary>
            /// Writes the overall FPY table for all products. The caller passes the header row (7);
            /// months fill rows 8–19 and totals go on row 20. Columns 3–8 are: qty tested, qty
            /// passed, monthly FPY, cumulative tested, cumulative passed, cumulative FPY. The
            /// target goes after them.
            /// </summary>
            private void GenerateFpyAllProduct(DataTable objDataTable, int iRow, string dateFieldName, string testResultField)
            {
                // iColumn is the shared field. The header row uses columns 2 to 9, with the target
                // header in column 9.
                iColumn = defaultColumn;
                excell_app.addData(iRow, iColumn++, "Months (" + startYear.ToString() + " - " + (startYear + 1).ToString() + ")", "", "", "", tableHorizontalHeaderForeColor);
                excell_app.addData(iRow, iColumn++, "Qty Tested", "", "", "", tableHorizontalHeaderForeColor);
                excell_app.addData(iRow, iColumn++, "FP Qty", "", "", "", tableHorizontalHeaderForeColor);
                excell_app.addData(iRow, iColumn++, "FPY %", "", "", "", tableHorizontalHeaderForeColor);
                excell_app.addData(iRow, iColumn++, "Total Qty Tested Upto the Month", "", "", "", tableHorizontalHeaderForeColor);
                excell_app.addData(iRow, iColumn++, "Total FPQty Upto the Month", "", "", "", tableHorizontalHeaderForeColor);
                excell_app.addData(iRow, iColumn++, "FPY% Upto the Month", "", "", "", tableHorizontalHeaderForeColor);
                // The header text carries the target number itself, for example "Target 95%".
                excell_app.addData(iRow, iColumn++, "Target " + JobCardConstants.Target + "%", "", "", "", tableHorizontalHeaderForeColor);
                iColumn = 2;
                iRow++;

                int iHeaderRow = 6;
                // All 13 labels are written, April in row 8 through "Upto the Month" in row 20,
                // whichever month the period ends in.
                for (int index = 0; index < arrStrMonths.Length; index++)
                {
                    excell_app.addData(iRow++, iColumn, arrStrMonths[index], "", "", "", tableVarticalHeaderForeColor);
                    iHeaderRow++;
                }
                // If no month has data, these stay at 0 and the cumulative FPY stays at its
                // starting 100, which is what the totals row then shows.
                double iTotalTestedCount = 0;
                double iTotalPassCount = 0;
                double iHundredPercentage = 100.0;
                int iTotalFailCount = 0;
                // The first month row is hard-coded to 8, so this method assumes the caller passed
                // header row 7.
                iRow = 8;
                iColumn = 3;
                // Starts false, so empty months before the period's last month get a placeholder.
                bool isTodayMonth = false;
                for (int i = 0; i < arrIntMonths.Length; i++)
                {
                    // Once the period's last month is reached, empty months from then on get no
                    // "-" placeholder and no target cell. The chart then does not show a flat line
                    // for months outside the period. The flag is set before the empty check, so an
                    // empty final month is also left blank.
                    if (arrIntMonths[i] == endDateTime.Month)
                        isTodayMonth = true;
                    var testedDataRows = from dr in objDataTable.Rows.Cast<DataRow>()
                                         where ((DateTime)dr[dateFieldName]).Month == arrIntMonths[i]
                                         select dr;
                    // iTestedCount counts this month's rows for every product together.
                    int iTestedCount = testedDataRows.Count();

                    // This query builds on the month query, so only this month's passed rows are
                    // counted. Enumerating it re-runs the month filter as well.
                    int iTestPassCount = (from dr in testedDataRows
                                          where (bool)dr[testResultField] == true
                                          select dr).Count();
                    // isMonthFound decides whether the target cell is written on this row.
                    bool isMonthFound = false;
                    if (iTestedCount > 0)
                    {
                        isMonthFound = true;
                        int iFailCount = (iTestedCount - iTestPassCount);
                        // Both operands are int, so the monthly FPY is truncated before it becomes
                        // a double. For example, 7 passes out of 9 tests gives 77, not 77.78.
                        double dResultPercentage = (iTestPassCount * 100) / iTestedCount;
                        iTotalTestedCount = iTotalTestedCount + iTestedCount;
                        iTotalPassCount = iTotalPassCount + iTestPassCount;
                        iTotalFailCount = iTotalFailCount + iFailCount;
                        // The cumulative FPY uses double totals, so it keeps fractions. For
                        // example, 7 passes out of 9 tests gives 77.777….
                        iHundredPercentage = (iTotalPassCount * 100) / iTotalTestedCount;

                        // Columns are: 3 tested, 4 passed, 5 monthly FPY, 6 running tested, 7
                        // running passed, 8 running FPY. For example, 10 tested with 9 passed in
                        // April, then 20 with 19 in May, gives May the row 20, 19, 95, 30, 28,
                        // 93.33….
                        excell_app.addData(iRow, iColumn++, iTestedCount.ToString(), "", "", "", tableDataForeColor);
                        excell_app.addData(iRow, iColumn++, iTestPassCount.ToString(), "", "", "", tableDataForeColor);
                        excell_app.addData(iRow, iColumn++, dResultPercentage.ToString(), "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                        excell_app.addData(iRow, iColumn++, iTotalTestedCount.ToString(), "", "", "", tableDataForeColor);
                        excell_app.addData(iRow, iColumn++, iTotalPassCount.ToString(), "", "", "", tableDataForeColor);
                        excell_app.addData(iRow, iColumn++, iHundredPercentage.ToString(), "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                    }
                    else
                    {
                        // An empty month before the period end is shown as "-" followed by five
                        // blank cells, and it still gets a target.
                        if (isTodayMonth == false)
                        {
                            excell_app.addData(iRow, iColumn++, "-", "", "", "", tableDataForeColor);
                            isMonthFound = true;
                            // Fills columns 4 to 8 with empty text, so iColumn ends at 9 for the
                            // target.
                            for (int iIndex = 1; iIndex < 6; iIndex++)
                                excell_app.addData(iRow, iColumn++, "", "", "", "", tableDataForeColor);
                        }
                    }
                    if (isMonthFound)
                    {
                        // Column 9 gets the target as a plain number on each month that has data
                        // or a placeholder. Empty months from the period end onward get no target
                        // cell.
                        excell_app.addData(iRow, iColumn++, (JobCardConstants.Target).ToString(), "", "", "", tableDataForeColor);
                    }
                    // The column is reset to 3 for the next month. After the last month this
                    // leaves iColumn at 3 for the totals.
                    iColumn = 3;
                    iRow++;
                }

                // The totals row is 8 + 12 = 20, beside the "Upto the Month" label. iColumn was
                // reset to 3 at the end of the loop, so the totals go under qty tested, qty passed
                // and FPY.
                iRow = 8;
                iRow = iRow + arrIntMonths.Length;
                // Column 5 of the totals row holds iHundredPercentage, the running FPY, which is
                // the year's figure once every month has been added.
                excell_app.addData(iRow, iColumn++, iTotalTestedCount.ToString(), "", "", "", tableDataForeColor);
                excell_app.addData(iRow, iColumn++, iTotalPassCount.ToString(), "", "", "", tableDataForeColor);
                excell_app.addData(iRow, iColumn++, iHundredPercentage.ToString(), "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                // The chart is added after all table cells are written. Whatever range ExcelDoc
                // charts must already be filled at this point.
                excell_app.AddChart();
            }

            /// <summary>
            /// Writes one FPY detail block per product, each 18 rows below the previous one. Each
            /// block has the same columns as the overall table, plus the defect count in column 11
            /// and defects per unit in column 12. This method advances fpyProductWiseReportRow, so
            /// setDefaultParameters must run before each report.
            /// </summary>
            private void GenerateProductWiseReport(DataTable objDataTable, DataTable objDefectTable, string dateFieldName, string testResultField)
            {
                double dhundredpercentage = 100;
                double dTotalFPY = 0;
                // This fixed value is written as it stands into the target column of every month
                // that has data.
                double dTotalPassPercentage = 99;
                // Products come in enum order, and each gets its own 18-row block.
                Array arrEnumProducts = Enum.GetValues(typeof(JobCardConstants.enumProducts));
                iColumn = 3;
                // A local copy, so per-product titles are numbered StartNumber + 0.1, + 0.2 and so
                // on while StartNumber itself stays unchanged for the caller.
                double dStartNumber = StartNumber;
                for (int iIndex = 0; iIndex < arrEnumProducts.Length; iIndex++)
                {
                    string sValue = CommonFunctions.GetEnumDescription((Enum)arrEnumProducts.GetValue(iIndex));
                    // The block's first month row is 44 for the first product, then 62, 80 and 98.
                    // The defect table title is fixed at row 115. A fifth block would put its
                    // header on 115 and its months from 116, so this layout holds four products.
                    iRow = fpyProductWiseReportRow;
                    double dmronthstagetestcount = 0;
                    double dmronthstagetestpassCount = 0;
                    double dtotaldefectcount = 0;
                    // A month row is written only when the product had tests that month. The row
                    // index still moves on for empty months.
                    for (int m = 0; m < arrIntMonths.Length; m++)
                    {
                        var cteststagetestcount = from dr in objDataTable.Rows.Cast<DataRow>()
                                                  where ((DateTime)dr[dateFieldName]).Month == arrIntMonths[m]
                                                  && (string)dr["device_type"] == sValue
                                                  select dr;

                        // Same month and product filter, plus a true result, so it counts
                        // first-pass passes.
                        var cstagetestpassCount = from dr in objDataTable.Rows.Cast<DataRow>()
                                                  where ((DateTime)dr[dateFieldName]).Month == arrIntMonths[m]
                                                  && (string)dr["device_type"] == sValue
                                                  && (bool)dr[testResultField]
                                                  select dr;

                        iColumn = 3;
                        // The counts become doubles here, so the percentages below keep their
                        // fractions. The overall table's monthly figure and the product matrix use
                        // truncated integer percentages instead.
                        double dstagetestcountmonthtotal = cteststagetestcount.Count();
                        double dstagetestpassCount = cstagetestpassCount.Count();

                        // Defect rows are counted per product and month from the defect table,
                        // independent of whether the test itself passed.
                        var cstagetestdefectcount = from dr in objDefectTable.Rows.Cast<DataRow>()
                                                    where ((DateTime)dr[dateFieldName]).Month == arrIntMonths[m]
                                                    && (string)dr["device_type"] == sValue
                                                    select dr;

                        // Defects are summed for the year even in months without tests, so the
                        // totals row can show defects that no month row shows.
                        dtotaldefectcount += cstagetestdefectcount.Count();
                        if (dstagetestcountmonthtotal > 0)
                        {
                            double dFailTest = dstagetestcountmonthtotal - dstagetestpassCount;
                            // Despite its name, this holds the monthly pass percentage. Both
                            // operands are doubles, so it is not truncated. For example, 45 of 50
                            // gives 90.
                            double dmonthstagetestdefectcount = (dstagetestpassCount * 100) / dstagetestcountmonthtotal;

                            dmronthstagetestcount += dstagetestcountmonthtotal;
                            dmronthstagetestpassCount += dstagetestpassCount;
                            dTotalFPY += dFailTest;
                            dhundredpercentage = (dmronthstagetestpassCount * 100) / dmronthstagetestcount;

                            // Columns 3 to 9 match the overall table. Column 10 is left empty, and
                            // the defect count and defects per unit follow in columns 11 and 12.
                            excell_app.addData(iRow, iColumn++, dstagetestcountmonthtotal.ToString(), "", "", "", tableDataForeColor);
                            excell_app.addData(iRow, iColumn++, dstagetestpassCount.ToString(), "", "", "", tableDataForeColor);
                            excell_app.addData(iRow, iColumn++, dmonthstagetestdefectcount.ToString(), "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                            excell_app.addData(iRow, iColumn++, dmronthstagetestcount.ToString(), "", "", "", tableDataForeColor);
                            excell_app.addData(iRow, iColumn++, dmronthstagetestpassCount.ToString(), "", "", "", tableDataForeColor);
                            excell_app.addData(iRow, iColumn++, dhundredpercentage.ToString(), "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                            excell_app.addData(iRow, iColumn++, dTotalPassPercentage.ToString(), "", "", "", tableDataForeColor);
                            iColumn = 11;
                            excell_app.addData(iRow, iColumn++, cstagetestdefectcount.Count().ToString(), "", "", "", tableDataForeColor);
                            double dtotaldefect = 0.0;
                            // Defects per tested unit. For example, 3 defect rows against 60 tests
                            // gives 0.05. It can exceed 1 when a unit has several defects.
                            dtotaldefect = cstagetestdefectcount.Count() / dstagetestcountmonthtotal;
                            excell_app.addData(iRow, iColumn++, dtotaldefect.ToString(), "", "", JobCardConstants.strDoubleFormate, tableDataForeColor);
                        }
                        iRow++;
                    }
                    // The totals row is 12 rows below the first month, row 56 for the first
                    // product, beside the "Upto the Month" label.
                    iRow = fpyProductWiseReportRow;
                    iRow = iRow + arrIntMonths.Length;
                    iColumn = 3;
                    excell_app.addData(iRow, iColumn++, dmronthstagetestcount.ToString(), "", "", "", tableDataForeColor);
                    excell_app.addData(iRow, iColumn++, dmronthstagetestpassCount.ToString(), "", "", "", tableDataForeColor);
                    excell_app.addData(iRow, iColumn++, dhundredpercentage.ToString(), "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);

                    iColumn = 11;
                    // The year's defect count is written with the same number format as the
                    // percentages.
                    excell_app.addData(iRow, iColumn++, dtotaldefectcount.ToString(), "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                    double d = 0.0;
                    // 0/0 gives NaN when a product had no tests and no defects all year; that case
                    // is written as 0. Defects with no tests give Infinity, which is written as it
                    // stands.
                    d = dtotaldefectcount / dmronthstagetestcount;
                    if (double.IsNaN(d))
                    {
                        d = 0;
                        excell_app.addData(iRow, iColumn++, d.ToString(), "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                    }
                    else
                        excell_app.addData(iRow, iColumn++, d.ToString(), "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                    // The title goes two rows above the first month row and the column header one
                    // row above. For example, with the default 44 they are rows 42 and 43.
                    iRow = fpyProductWiseReportRow - 2;
                    iColumn = defaultColumn;
                    // For an enum value, GetHashCode returns its underlying integer. The product
                    // code shown is the first four digits of that number, so every enumProducts
                    // value must have at least four digits or Substring throws.
                    int HasCodeValue = ((JobCardConstants.enumProducts)arrEnumProducts.GetValue(iIndex)).GetHashCode();
                    // For example, an underlying value of 123456 is shown as product ID "1234".
                    string codeValue = Convert.ToString(HasCodeValue).Substring(0, 4);
                    dStartNumber += IncrementNumber;
                    // Column 1 gets the sub-section number, for example 2.1 for the first product
                    // of the PCB report.
                    excell_app.addData(iRow, NumberColumn, dStartNumber.ToString(), "", "", "", tableMainHeaderForeColor);
                    // The title joins the product description that device_type is matched against,
                    // the four-digit code, and the enum name in brackets.
                    excell_app.addData(iRow, iColumn++, "FPY% for LM PCB ID " + sValue + " for Product ID " + codeValue + " (" + arrEnumProducts.GetValue(iIndex)?.ToString() + ")", "", "", "", tableMainHeaderForeColor);
                    iRow++;
                    iColumn = defaultColumn;
                    // The header row repeats the overall table's headers, so every block reads the
                    // same way.
                    excell_app.addData(iRow, iColumn++, "Months (" + startYear.ToString() + " - " + (startYear + 1).ToString() + ")", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(iRow, iColumn++, "Qty Tested", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(iRow, iColumn++, "FP Qty", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(iRow, iColumn++, "FPY %", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(iRow, iColumn++, "Total Qty Tested Upto the Month", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(iRow, iColumn++, "Total FPQty Upto the Month", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(iRow, iColumn++, "FPY% Upto the Month", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(iRow, iColumn++, "Target " + JobCardConstants.Target + "%", "", "", "", tableHorizontalHeaderForeColor);
                    iColumn = 11;
                    excell_app.addData(iRow, iColumn++, "No. of defect(s)", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(iRow, iColumn++, "Defect(s) per unit", "", "", "", tableHorizontalHeaderForeColor);
                    iColumn = 2;
                    // The labels run from the first month row down to the totals row, 13 rows in
                    // all.
                    iRow = fpyProductWiseReportRow;
                    for (int index = 0; index < arrStrMonths.Length; index++)
                    {
                        excell_app.addData(iRow++, iColumn, arrStrMonths[index], "", "", "", tableVarticalHeaderForeColor);
                    }
                    // Moves the next product's block down 18 rows. This is why the field must be
                    // reset per report.
                    fpyProductWiseReportRow = fpyProductWiseReportRow + 18;
                }

            }

            /// <summary>
            /// Writes the all-products defect table. The title is on row 115, the header on 116,
            /// and one row per master defect starts at 118. Month counts go in columns 4–15, the
            /// year total in 16 and the contribution % in 17. Below the last defect come a totals
            /// row and a contribution row.
            /// </summary>
            private void GenerateDefectWiseReport(DataTable objdataTable, string dateFieldName)
            {
                // The title and header rows are fixed at 115 and 116 and do not follow
                // stratTableDefect. The defect rows start after stratTableDefect (117), so
                // changing only the field would move the data away from its header.
                iRow = 115;
                iColumn = defaultColumn;
                excell_app.addData(iRow, NumberColumn, StartNumber.ToString(), "", "", "", tableMainHeaderForeColor);
                excell_app.addData(iRow, iColumn, "Defect Analysis ( All Products )", "", "", "", tableMainHeaderForeColor);
                iRow++;
                iColumn = 2;
                excell_app.addData(iRow, iColumn++, "Defect Code", "", "", "", tableHorizontalHeaderForeColor);
                excell_app.addData(iRow, iColumn++, "Defect Description", "", "", "", tableHorizontalHeaderForeColor);
                // Length - 1 leaves out the "Upto the Month" label, so the twelve month names go
                // in columns 4 to 15.
                for (int index = 0; index < arrStrMonths.Length - 1; index++)
                {
                    excell_app.addData(iRow, iColumn++, arrStrMonths[index], "", "", "", tableHorizontalHeaderForeColor);
                }
                // Column 16 holds each row's year total and column 17 its share of all defects.
                excell_app.addData(iRow, iColumn++, "Total defects Upto the Month", "", "", "", tableHorizontalHeaderForeColor);
                excell_app.addData(iRow, iColumn++, "Contribution (%)", "", "", "", tableHorizontalHeaderForeColor);
                iRow = stratTableDefect;
                // There is one row per master defect, in lstDefects order, even for defects with
                // no rows in the period. Row 117 stays blank between the header and the first
                // defect at 118.
                for (int index = 0; index < lstDefects.Count; index++)
                {
                    iColumn = defaultColumn;
                    iRow++;
                    int iDefectCategoryCode = lstDefects[index].defect_catecory_code;
                    // Each part is zero-padded to two digits and the three are joined into a
                    // six-digit code. For example, category 3, sub-code 7 and stage 1 give
                    // "030701".
                    string sDefectCategoryCode = iDefectCategoryCode.ToString("D2");
                    int iDefectSubCode = lstDefects[index].defect_subcode;
                    string sDefectSubCode = iDefectSubCode.ToString("D2");
                    int iDefectInjectionStageCode = lstDefects[index].defect_injection_stage_code;
                    string sDefectInjectionStageCode = iDefectInjectionStageCode.ToString("D2");
                    string sFinalCodeToDisplay = sDefectCategoryCode + sDefectSubCode + sDefectInjectionStageCode;
                    excell_app.addData(iRow, iColumn, sFinalCodeToDisplay, "", "", "", tableVarticalHeaderForeColor);
                    excell_app.addData(iRow, iColumn + 1, lstDefects[index].defect_description, "", "", "", tableVarticalHeaderForeColor);
                }
                iRow = stratTableDefect;
                double dTotalDefectCount = 0;
                // Holds each defect's year total, so the contribution pass can divide by the grand
                // total once all rows are known.
                double[] arrMonthDefectCount = new double[lstDefects.Count];
                double dTotalMonthCount;
                // The table is written in two passes. This pass writes counts and totals, and the
                // next one writes the contributions, because a defect's share needs the sum over
                // all defects first.
                for (int defectIndex = 0; defectIndex < lstDefects.Count; defectIndex++)
                {
                    iColumn = defaultDefectColumn;
                    iRow++;
                    dTotalMonthCount = 0;
                    for (int indexofmonth = 0; indexofmonth < arrIntMonths.Length; indexofmonth++)
                    {
                        // The defect query must return the defect id under the qualified name
                        // "lmview_defects.defect_id" as an int. The cast throws on any other type
                        // or on DBNull.
                        var defectWiseRows = from dr in objdataTable.Rows.Cast<DataRow>()
                                             where ((DateTime)dr[dateFieldName]).Month == arrIntMonths[indexofmonth]
                                             && (int)dr["lmview_defects.defect_id"] == lstDefects[defectIndex].defect_id
                                             select dr;
                        dTotalMonthCount = dTotalMonthCount + defectWiseRows.Count();
                        if (defectWiseRows.Count() > 0)
                        {
                            // The count is written as text. Months with none get "-" in the null
                            // colour.
                            excell_app.addData(iRow, iColumn++, defectWiseRows.Count().ToString(), "", "", "", tableDataForeColor);
                        }
                        else
                        {
                            // A "-" marks a month with none of this defect, so blanks are not read
                            // as missing data.
                            excell_app.addData(iRow, iColumn++, "-", "", "", "", tableNullDataForeColor);
                        }
                    }
                    // The defect's year total goes in column 16.
                    excell_app.addData(iRow, iColumn++, dTotalMonthCount.ToString(), "", "", "", tableResultDataForeColor);
                    arrMonthDefectCount[defectIndex] = dTotalMonthCount;
                    dTotalDefectCount = dTotalDefectCount + dTotalMonthCount;
                }
                iRow = stratTableDefect;
                for (int defectIndex = 0; defectIndex < lstDefects.Count; defectIndex++)
                {
                    iColumn = defaultDefectColumn;
                    // Contribution column = 4 + 12 + 1 = 17, one to the right of the year total.
                    iColumn = iColumn + arrIntMonths.Length + 1;
                    iRow++;
                    double per = 0.0;
                    try
                    {
                        // Double division never throws here. With no defects at all, 0/0 gives
                        // NaN, which is written as "0". For example, 5 of 40 total defects gives
                        // 12.5.
                        per = arrMonthDefectCount[defectIndex] * 100 / dTotalDefectCount;
                    }
                    catch (Exception e) { }
                    if (double.IsNaN(per))
                        excell_app.addData(iRow, iColumn, "0", "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                    else
                        excell_app.addData(iRow, iColumn, per.ToString(), "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                }
                iRow = stratTableDefect;
                iColumn = defaultColumn;
                // The totals row sits one row below the last defect row: 117 + count + 1.
                iRow = stratTableDefect + lstDefects.Count + 1;
                excell_app.addData(iRow, iColumn, "Total Defects", "", "", "", tableHorizontalHeaderForeColor);
                // The contribution row is 119 plus the defect count. With the first product block
                // at 144, this table holds at most 24 defects, one fewer than a per-product block.
                excell_app.addData(++iRow, iColumn, "Contribution %", "", "", "", tableHorizontalHeaderForeColor);
                iColumn = defaultDefectColumn;
                dTotalMonthCount = 0;
                // The array is reused for the twelve monthly totals of the totals row.
                arrMonthDefectCount = new double[arrIntMonths.Length];
                iRow = stratTableDefect + lstDefects.Count + 1;
                for (int indexofmonth = 0; indexofmonth < arrIntMonths.Length; indexofmonth++)
                {
                    var defectWiseRows = from dr in objdataTable.Rows.Cast<DataRow>()
                                         where ((DateTime)dr[dateFieldName]).Month == arrIntMonths[indexofmonth]
                                         select dr;
                    // Monthly totals count every defect row in the month. They include rows whose
                    // defect id is not in lstDefects, so they can exceed the sum of the rows
                    // above.
                    arrMonthDefectCount[indexofmonth] = defectWiseRows.Count();
                    dTotalMonthCount = dTotalMonthCount + defectWiseRows.Count();
                    // The monthly totals go in columns 4 to 15, under their months.
                    excell_app.addData(iRow, iColumn++, defectWiseRows.Count().ToString(), "", "", "", tableResultDataForeColor);
                }
                // The grand total is the sum of the twelve monthly totals.
                excell_app.addData(iRow, iColumn, arrMonthDefectCount.Sum().ToString(), "", "", "", tableResultDataForeColor);

                iColumn = defaultDefectColumn;
                iRow++;
                for (int indexofmonth = 0; indexofmonth < arrIntMonths.Length; indexofmonth++)
                {
                    double per = 0.0;
                    try
                    {
                        // Each month's share of the year's defects is taken against the sum of the
                        // per-defect rows computed above, not against this row's own sum.
                        per = arrMonthDefectCount[indexofmonth] * 100 / dTotalDefectCount;
                    }
                    catch (Exception e) { }
                    // Example: 10 rows in a month against a grand total of 40 gives 25. If the
                    // per-defect sum is 0 while rows with defect ids outside the list exist, the
                    // division gives Infinity, and that is written as it stands.
                    if (double.IsNaN(per))
                        excell_app.addData(iRow, iColumn++, "0", "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                    else
                        excell_app.addData(iRow, iColumn++, per.ToString(), "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);

                }
                // The grand contribution is always written as 100, whatever the month cells add up
                // to.
                excell_app.addData(iRow, iColumn, "100", "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
            }

            /// <summary>
            /// Writes the all-products defect-category table starting at row 265, in the same
            /// column layout as the defect table. Categories are listed from the defect master
            /// list, not from the defect rows.
            /// </summary>
            private void GenerateDefectCategoryWiseReport(DataTable objdataTable, string dateFieldName)
            {
                // This reads stratTableDefectCategory before
                // GenerateDefectCategoryProductWiseReport moves it. The table therefore sits at
                // 265 only when it is called first after setDefaultParameters.
                iRow = stratTableDefectCategory;
                iColumn = defaultColumn;
                excell_app.addData(iRow, NumberColumn, StartNumber.ToString(), "", "", "", tableMainHeaderForeColor);
                excell_app.addData(iRow, iColumn, "Defect CategoryWise ( All Products )", "", "", "", tableMainHeaderForeColor);
                iRow++;
                iColumn = defaultColumn;
                excell_app.addData(iRow, iColumn++, "Defect Code", "", "", "", tableHorizontalHeaderForeColor);
                // The header reuses the defect table's labels. The columns below hold the
                // two-digit category code and the category name.
                excell_app.addData(iRow, iColumn++, "Defect Description", "", "", "", tableHorizontalHeaderForeColor);
                for (int index = 0; index < arrStrMonths.Length - 1; index++)
                {
                    excell_app.addData(iRow, iColumn++, arrStrMonths[index], "", "", "", tableHorizontalHeaderForeColor);
                }
                excell_app.addData(iRow, iColumn++, "Total defects Upto the Month", "", "", "", tableHorizontalHeaderForeColor);
                excell_app.addData(iRow, iColumn++, "Contribution (%)", "", "", "", tableHorizontalHeaderForeColor);
                // Keeps one defect per category name, taking the first one found. Its code is used
                // for matching, so all defects of a category name are expected to share the same
                // category code.
                var defectCategory = (from x in lstDefects
                                      group x by x.defect_catecory into y
                                      select y.First()).ToList();
                // Category rows start two below the title row, directly under the header.
                iRow = stratTableDefectCategory + 2;
                // Category rows run directly under the header, one per distinct category name, in
                // the order the names first appear in lstDefects.
                for (int index = 0; index < defectCategory.Count; index++)
                {
                    iColumn = defaultColumn;
                    int iDefectCategoryCode = defectCategory[index].defect_catecory_code;
                    // Only the category part of the code is shown, as two digits, for example 03.
                    string sDefectCategoryCode = iDefectCategoryCode.ToString("D2");
                    excell_app.addData(iRow, iColumn, sDefectCategoryCode, "", "", "", tableVarticalHeaderForeColor);
                    excell_app.addData(iRow, iColumn + 1, defectCategory[index].defect_catecory, "", "", "", tableVarticalHeaderForeColor);
                    iRow++;
                }
                iRow = stratTableDefectCategory + 2;
                double dTotalDefectCount = 0;
                double[] arrMonthDefectCount = new double[defectCategory.Count];
                double dTotalMonthCount;
                for (int defectCategoryIndex = 0; defectCategoryIndex < defectCategory.Count; defectCategoryIndex++)
                {
                    iColumn = defaultDefectColumn;
                    dTotalMonthCount = 0;
                    for (int indexofmonth = 0; indexofmonth < arrIntMonths.Length; indexofmonth++)
                    {
                        var defectWiseRows = from dr in objdataTable.Rows.Cast<DataRow>()
                                             where ((DateTime)dr[dateFieldName]).Month == arrIntMonths[indexofmonth]
                                             && (int)dr["defect_catecory_code"] == defectCategory[defectCategoryIndex].defect_catecory_code
                                             select dr;
                        dTotalMonthCount = dTotalMonthCount + defectWiseRows.Count();
                        if (defectWiseRows.Count() > 0)
                        {
                            excell_app.addData(iRow, iColumn++, defectWiseRows.Count().ToString(), "", "", "", tableDataForeColor);
                        }
                        else
                        {
                            excell_app.addData(iRow, iColumn++, "-", "", "", "", tableNullDataForeColor);
                        }
                    }
                    // The year total goes in column 16. The row index moves at the end of each
                    // category, because this table has no blank row to skip.
                    excell_app.addData(iRow, iColumn++, dTotalMonthCount.ToString(), "", "", "", tableResultDataForeColor);
                    arrMonthDefectCount[defectCategoryIndex] = dTotalMonthCount;
                    dTotalDefectCount = dTotalDefectCount + dTotalMonthCount;
                    iRow++;
                }
                iRow = stratTableDefectCategory + 2;
                for (int defectCategoryIndex = 0; defectCategoryIndex < defectCategory.Count; defectCategoryIndex++)
                {
                    iColumn = defaultDefectColumn;
                    // The contribution goes in column 17, as in the defect table.
                    iColumn = iColumn + arrIntMonths.Length + 1;
                    double per = 0.0;
                    try
                    {
                        // The shares are taken over the listed categories. For example, 6 of 24
                        // gives 25.
                        per = arrMonthDefectCount[defectCategoryIndex] * 100 / dTotalDefectCount;
                    }
                    catch (Exception e) { }
                    if (double.IsNaN(per))
                        excell_app.addData(iRow, iColumn, "0", "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                    else
                        excell_app.addData(iRow, iColumn, per.ToString(), "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                    iRow++;
                }
                iColumn = defaultColumn;
                // Totals row is one row below the last category row.
                iRow = stratTableDefectCategory + 2 + defectCategory.Count + 1;
                excell_app.addData(iRow, iColumn, "Total Defects", "", "", "", tableHorizontalHeaderForeColor);
                excell_app.addData(++iRow, iColumn, "Contribution % ", "", "", "", tableHorizontalHeaderForeColor);
                iColumn = defaultDefectColumn;
                dTotalMonthCount = 0;
                arrMonthDefectCount = new double[arrIntMonths.Length];
                iRow = stratTableDefectCategory + 2 + defectCategory.Count + 1;
                for (int indexofmonth = 0; indexofmonth < arrIntMonths.Length; indexofmonth++)
                {
                    // The totals row counts every defect row in each month, including rows with
                    // codes that are not in the list.
                    var defectWiseRows = from dr in objdataTable.Rows.Cast<DataRow>()
                                         where ((DateTime)dr[dateFieldName]).Month == arrIntMonths[indexofmonth]
                                         select dr;
                    arrMonthDefectCount[indexofmonth] = defectWiseRows.Count();
                    dTotalMonthCount = dTotalMonthCount + defectWiseRows.Count();
                    excell_app.addData(iRow, iColumn++, defectWiseRows.Count().ToString(), "", "", "", tableResultDataForeColor);
                }
                excell_app.addData(iRow, iColumn, arrMonthDefectCount.Sum().ToString(), "", "", "", tableResultDataForeColor);
                iRow++;
                iColumn = defaultDefectColumn;
                for (int indexofmonth = 0; indexofmonth < arrIntMonths.Length; indexofmonth++)
                {
                    double per = 0.0;
                    try
                    {
                        // Each month's share is taken against the sum of the category rows, not
                        // against the totals row's own sum.
                        per = arrMonthDefectCount[indexofmonth] * 100 / dTotalDefectCount;
                    }
                    catch (Exception e) { }
                    if (double.IsNaN(per))
                        excell_app.addData(iRow, iColumn, "0", "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                    else
                        excell_app.addData(iRow, iColumn, per.ToString(), "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                    iColumn++;
                }
                // As in the defect table, the grand contribution is written as 100.
                excell_app.addData(iRow, iColumn, "100", "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
            }

            /// <summary>
            /// Writes the all-products injection-stage table starting at row 325, in the same
            /// layout as the defect table, with one row per distinct stage code.
            /// </summary>
            private void GenerateDefectInjectionStageWiseReport(DataTable objdataTable, string dateFieldName)
            {
                // Must run before GenerateDefectInjectionStageProductWiseReport, which advances
                // stratTableInjectionStage before it writes each product.
                iRow = stratTableInjectionStage;
                iColumn = defaultColumn;
                excell_app.addData(iRow, NumberColumn, StartNumber.ToString(), "", "", "", tableMainHeaderForeColor);
                excell_app.addData(iRow, iColumn, "Defect Injection Stage Wise ( All Products )", "", "", "", tableMainHeaderForeColor);
                iRow++;
                iColumn = defaultColumn;
                excell_app.addData(iRow, iColumn++, "Injection Stage Code", "", "", "", tableHorizontalHeaderForeColor);
                excell_app.addData(iRow, iColumn++, "Injection Stage Description", "", "", "", tableHorizontalHeaderForeColor);
                for (int index = 0; index < arrStrMonths.Length - 1; index++)
                {
                    excell_app.addData(iRow, iColumn++, arrStrMonths[index], "", "", "", tableHorizontalHeaderForeColor);
                }
                excell_app.addData(iRow, iColumn++, "Total defects Upto the Month", "", "", "", tableHorizontalHeaderForeColor);
                excell_app.addData(iRow, iColumn++, "Contribution (%)", "", "", "", tableHorizontalHeaderForeColor);
                // Keeps the first defect for each distinct stage code, to supply that stage's
                // description.
                var defectInjectionStage = (from x in lstDefects
                                            group x by x.defect_injection_stage_code into y
                                            select y.First()).ToList();
                iRow = stratTableInjectionStage;
                // Labels start at 327, after the pre-increment in the loop. That matches the data
                // rows starting at 325 + 2.
                iRow++;
                // There is one row per distinct stage code, in first-occurrence order. Each row
                // shows the two-digit code and the stage name taken from the first defect with
                // that code.
                for (int index = 0; index < defectInjectionStage.Count; index++)
                {
                    iColumn = defaultColumn;
                    iRow++;
                    int iDefectInjectionStageCode = defectInjectionStage[index].defect_injection_stage_code;
                    string sDefectInjectionStageCode = iDefectInjectionStageCode.ToString("D2");
                    excell_app.addData(iRow, iColumn, sDefectInjectionStageCode, "", "", "", tableVarticalHeaderForeColor);
                    excell_app.addData(iRow, iColumn + 1, defectInjectionStage[index].defect_injection_stage, "", "", "", tableVarticalHeaderForeColor);
                }
                iRow = stratTableInjectionStage + 2;
                double dTotalDefectCount = 0;
                double[] arrMonthDefectCount = new double[defectInjectionStage.Count];
                double dTotalMonthCount;
                for (int _stageIndex = 0; _stageIndex < defectInjectionStage.Count; _stageIndex++)
                {
                    iColumn = defaultDefectColumn;
                    dTotalMonthCount = 0;
                    for (int indexofmonth = 0; indexofmonth < arrIntMonths.Length; indexofmonth++)
                    {
                        var defectWiseRows = from dr in objdataTable.Rows.Cast<DataRow>()
                                             where ((DateTime)dr[dateFieldName]).Month == arrIntMonths[indexofmonth]
                                             && (int)dr["defect_injection_stage_code"] == defectInjectionStage[_stageIndex].defect_injection_stage_code
                                             select dr;
                        dTotalMonthCount = dTotalMonthCount + defectWiseRows.Count();
                        if (defectWiseRows.Count() > 0)
                        {
                            excell_app.addData(iRow, iColumn++, defectWiseRows.Count().ToString(), "", "", "", tableDataForeColor);
                        }
                        else
                        {
                            excell_app.addData(iRow, iColumn++, "-", "", "", "", tableNullDataForeColor);
                        }
                    }
                    excell_app.addData(iRow, iColumn++, dTotalMonthCount.ToString(), "", "", "", tableResultDataForeColor);
                    arrMonthDefectCount[_stageIndex] = dTotalMonthCount;
                    dTotalDefectCount = dTotalDefectCount + dTotalMonthCount;
                    // The row index moves after each stage, so stage rows run from 327 downward.
                    iRow++;
                }
                iRow = stratTableInjectionStage + 2;
                for (int _stageIndex = 0; _stageIndex < defectInjectionStage.Count; _stageIndex++)
                {
                    iColumn = defaultDefectColumn;
                    // The contribution goes in column 17.
                    iColumn = iColumn + arrIntMonths.Length + 1;
                    double per = 0.0;
                    try
                    {
                        per = arrMonthDefectCount[_stageIndex] * 100 / dTotalDefectCount;
                    }
                    catch (Exception e) { }
                    if (double.IsNaN(per))
                        excell_app.addData(iRow, iColumn, "0", "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                    else
                        excell_app.addData(iRow, iColumn, per.ToString(), "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                    iRow++;
                }
                iRow = stratTableInjectionStage;
                iColumn = defaultColumn;
                // The totals row is 328 plus the stage count, and the contribution row follows it.
                // With the first product block at 337, seven stages fit.
                iRow = stratTableInjectionStage + 2 + defectInjectionStage.Count + 1;
                excell_app.addData(iRow, iColumn, "Total Defects", "", "", "", tableHorizontalHeaderForeColor);
                excell_app.addData(++iRow, iColumn, "Contribution % ", "", "", "", tableHorizontalHeaderForeColor);
                iColumn = defaultDefectColumn;
                dTotalMonthCount = 0;
                arrMonthDefectCount = new double[arrIntMonths.Length];
                iRow = stratTableInjectionStage + 2 + defectInjectionStage.Count + 1;
                for (int indexofmonth = 0; indexofmonth < arrIntMonths.Length; indexofmonth++)
                {
                    var defectWiseRows = from dr in objdataTable.Rows.Cast<DataRow>()
                                         where ((DateTime)dr[dateFieldName]).Month == arrIntMonths[indexofmonth]
                                         select dr;
                    arrMonthDefectCount[indexofmonth] = defectWiseRows.Count();
                    dTotalMonthCount = dTotalMonthCount + defectWiseRows.Count();
                    excell_app.addData(iRow, iColumn++, defectWiseRows.Count().ToString(), "", "", "", tableResultDataForeColor);
                }
                // The grand total is written in column 16, beside the twelve monthly totals.
                excell_app.addData(iRow, iColumn, arrMonthDefectCount.Sum().ToString(), "", "", "", tableResultDataForeColor);
                iRow++;
                iColumn = defaultDefectColumn;
                for (int indexofmonth = 0; indexofmonth < arrIntMonths.Length; indexofmonth++)
                {
                    double per = 0.0;
                    try
                    {
                        per = arrMonthDefectCount[indexofmonth] * 100 / dTotalDefectCount;
                    }
                    catch (Exception e) { }
                    if (double.IsNaN(per))
                        excell_app.addData(iRow, iColumn, "0", "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                    else
                        excell_app.addData(iRow, iColumn, per.ToString(), "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                    iColumn++;
                }
                // The grand contribution is always written as 100.
                excell_app.addData(iRow, iColumn, "100", "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
            }

            /// <summary>
            /// Writes one defect table per product, each tableDefectProductHeight rows below the
            /// previous one, starting at row 144. The block layout is the same as the all-products
            /// defect table, with a blank row between header and data. This method advances
            /// stratTableDefectProduct.
            /// </summary>
            private void GenerateDefectProductWiseReport(DataTable objdataTable, string dateFieldName)
            {
                // Products come in enum order. Each block is written at stratTableDefectProduct,
                // and the field moves down 30 rows after the block is done.
                Array arrEnumProducts = Enum.GetValues(typeof(JobCardConstants.enumProducts));
                // Sub-numbers start at StartNumber + 0.1, as in the FPY detail blocks.
                double dStartNumber = StartNumber;
                for (int iIndex = 0; iIndex < arrEnumProducts.Length; iIndex++)
                {
                    iRow = stratTableDefectProduct;
                    iColumn = defaultColumn;
                    string sValue = CommonFunctions.GetEnumDescription((Enum)arrEnumProducts.GetValue(iIndex));
                    // Same product-code rule as the FPY detail: the first four digits of the
                    // enum's underlying value. Fewer than four digits makes Substring throw.
                    int HasCodeValue = ((JobCardConstants.enumProducts)arrEnumProducts.GetValue(iIndex)).GetHashCode();
                    string codeValue = Convert.ToString(HasCodeValue).Substring(0, 4);
                    dStartNumber += IncrementNumber;
                    excell_app.addData(iRow, NumberColumn, dStartNumber.ToString(), "", "", "", tableMainHeaderForeColor);
                    // The title holds the enum name, the four-digit code and, in brackets, the
                    // description that device_type must match.
                    excell_app.addData(iRow, iColumn, "Defect Analysis For product - " + arrEnumProducts.GetValue(iIndex)?.ToString() + " - " + codeValue + " ( " + sValue + " )", "", "", "", tableMainHeaderForeColor);
                    iRow++;
                    iColumn = 2;
                    excell_app.addData(iRow, iColumn++, "Defect Code", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(iRow, iColumn++, "Defect Description", "", "", "", tableHorizontalHeaderForeColor);
                    for (int index = 0; index < arrStrMonths.Length - 1; index++)
                    {
                        excell_app.addData(iRow, iColumn++, arrStrMonths[index], "", "", "", tableHorizontalHeaderForeColor);
                    }
                    excell_app.addData(iRow, iColumn++, "Total defects Upto the Month", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(iRow, iColumn++, "Contribution (%)", "", "", "", tableHorizontalHeaderForeColor);
                    // Labels and counts both start at start + 3: the start row is +2 and the loop
                    // pre-increments. Row start + 2 stays blank.
                    iRow = stratTableDefectProduct + 2;
                    // One row per master defect, with the same codes and order as the all-products
                    // table, so the rows line up across blocks.
                    for (int index = 0; index < lstDefects.Count; index++)
                    {
                        iColumn = defaultColumn;
                        iRow++;
                        int iDefectCategoryCode = lstDefects[index].defect_catecory_code;
                        string sDefectCategoryCode = iDefectCategoryCode.ToString("D2");
                        int iDefectSubCode = lstDefects[index].defect_subcode;
                        string sDefectSubCode = iDefectSubCode.ToString("D2");
                        int iDefectInjectionStageCode = lstDefects[index].defect_injection_stage_code;
                        string sDefectInjectionStageCode = iDefectInjectionStageCode.ToString("D2");
                        string sFinalCodeToDisplay = sDefectCategoryCode + sDefectSubCode + sDefectInjectionStageCode;
                        excell_app.addData(iRow, iColumn, sFinalCodeToDisplay, "", "", "", tableVarticalHeaderForeColor);
                        excell_app.addData(iRow, iColumn + 1, lstDefects[index].defect_description, "", "", "", tableVarticalHeaderForeColor);
                    }
                    iRow = stratTableDefectProduct + 2;
                    // The product's own grand total. Contributions in this block are shares of it,
                    // not of all products.
                    double dTotalProductCount = 0;
                    double dTotalMonthCount;
                    double[] arrMonthDefectCount = new double[lstDefects.Count];
                    for (int defectIndex = 0; defectIndex < lstDefects.Count; defectIndex++)
                    {
                        iColumn = defaultDefectColumn;
                        iRow++;
                        dTotalMonthCount = 0;
                        for (int indexofmonth = 0; indexofmonth < arrIntMonths.Length; indexofmonth++)
                        {
                            var defectWiseRows = from dr in objdataTable.Rows.Cast<DataRow>()
                                                 where ((DateTime)dr[dateFieldName]).Month == arrIntMonths[indexofmonth]
                                                 && (int)dr["lmview_defects.defect_id"] == lstDefects[defectIndex].defect_id
                                                 && (string)dr["device_type"] == sValue
                                                 select dr;
                            dTotalMonthCount = dTotalMonthCount + defectWiseRows.Count();
                            if (defectWiseRows.Count() > 0)
                            {
                                excell_app.addData(iRow, iColumn++, defectWiseRows.Count().ToString(), "", "", "", tableDataForeColor);
                            }
                            else
                            {
                                excell_app.addData(iRow, iColumn++, "-", "", "", "", tableNullDataForeColor);
                            }
                        }
                        // The year total goes in column 16.
                        excell_app.addData(iRow, iColumn++, dTotalMonthCount.ToString(), "", "", "", tableResultDataForeColor);
                        arrMonthDefectCount[defectIndex] = dTotalMonthCount;
                        dTotalProductCount = dTotalProductCount + dTotalMonthCount;
                    }
                    iRow = stratTableDefectProduct + 2;
                    for (int defectIndex = 0; defectIndex < lstDefects.Count; defectIndex++)
                    {
                        iColumn = defaultDefectColumn;
                        iColumn = iColumn + arrIntMonths.Length + 1;
                        iRow++;
                        try
                        {
                            // Double division; 0/0 gives NaN when the product had no defects, and
                            // that is written as "0". For example, 2 of 8 defects gives 25.
                            double dTotalclaculation = (arrMonthDefectCount[defectIndex] * 100) / dTotalProductCount;
                            if (double.IsNaN(dTotalclaculation))
                                excell_app.addData(iRow, iColumn, "0", "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                            else
                                excell_app.addData(iRow, iColumn, dTotalclaculation.ToString(), "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                        }
                        catch (Exception ex)
                        {
                            excell_app.addData(iRow, iColumn, "0", "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                        }
                    }
                    iRow = stratTableDefectProduct;
                    iColumn = defaultColumn;
                    // The totals row is start + lstDefects.Count + 3, one row below the last
                    // defect.
                    iRow = stratTableDefectProduct + 2 + lstDefects.Count + 1;
                    excell_app.addData(iRow, iColumn, "Total Defects", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(++iRow, iColumn, "Contribution % ", "", "", "", tableHorizontalHeaderForeColor);
                    iColumn = defaultDefectColumn;
                    dTotalMonthCount = 0;
                    arrMonthDefectCount = new double[arrIntMonths.Length];
                    iRow = stratTableDefectProduct + 2 + lstDefects.Count + 1;
                    for (int indexofmonth = 0; indexofmonth < arrIntMonths.Length; indexofmonth++)
                    {
                        // Per-product monthly totals count every defect row for the product in
                        // that month.
                        var defectWiseRows = from dr in objdataTable.Rows.Cast<DataRow>()
                                             where ((DateTime)dr[dateFieldName]).Month == arrIntMonths[indexofmonth]
                                             && (string)dr["device_type"] == sValue
                                             select dr;
                        arrMonthDefectCount[indexofmonth] = defectWiseRows.Count();
                        dTotalMonthCount = dTotalMonthCount + defectWiseRows.Count();
                        excell_app.addData(iRow, iColumn++, defectWiseRows.Count().ToString(), "", "", "", tableResultDataForeColor);
                    }
                    // The grand total of the product's monthly totals goes in column 16.
                    excell_app.addData(iRow, iColumn, arrMonthDefectCount.Sum().ToString(), "", "", "", tableResultDataForeColor);
                    iRow++;
                    iColumn = defaultDefectColumn;
                    for (int indexofmonth = 0; indexofmonth < arrIntMonths.Length; indexofmonth++)
                    {
                        try
                        {
                            // Example: 3 defect rows in May against the product's 12 gives 25.
                            double dMonthDefectCount = (arrMonthDefectCount[indexofmonth] * 100) / dTotalProductCount;
                            if (double.IsNaN(dMonthDefectCount))
                            {
                                excell_app.addData(iRow, iColumn, "0", "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                            }
                            else
                                excell_app.addData(iRow, iColumn, dMonthDefectCount.ToString(), "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                        }
                        catch (Exception ex)
                        {
                            excell_app.addData(iRow, iColumn, "0", "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                        }
                        iColumn++;
                    }
                    // The grand contribution for the product is written as 100.
                    excell_app.addData(iRow, iColumn, "100", "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                    // Moves the next product's block down by the fixed block height.
                    stratTableDefectProduct = stratTableDefectProduct + tableDefectProductHeight;
                }
            }

            /// <summary>
            /// Writes one category table per product in blocks of stratTableDefectCategoryeHeight
            /// rows, below the all-products category table. This method advances
            /// stratTableDefectCategory.
            /// </summary>
            private void GenerateDefectCategoryProductWiseReport(DataTable objdataTable, string dateFieldName)
            {
                // Blocks start at 277, 289, 301 and 313. A fifth would start at 325, the
                // injection-stage title row, so this layout holds four products.
                Array arrEnumProducts = Enum.GetValues(typeof(JobCardConstants.enumProducts));
                double dStartNumber = StartNumber;
                for (int iIndex = 0; iIndex < arrEnumProducts.Length; iIndex++)
                {
                    // The start row is advanced before writing, so the first product block sits
                    // one block height below the all-products category table. With the defaults
                    // that is row 265 + 12 = 277.
                    stratTableDefectCategory = stratTableDefectCategory + stratTableDefectCategoryeHeight;
                    iRow = stratTableDefectCategory;
                    iColumn = defaultColumn;
                    string sValue = CommonFunctions.GetEnumDescription((Enum)arrEnumProducts.GetValue(iIndex));
                    // Same product-code rule: the enum value needs at least four digits.
                    int iHasCodeValue = ((JobCardConstants.enumProducts)arrEnumProducts.GetValue(iIndex)).GetHashCode();
                    string codeValue = Convert.ToString(iHasCodeValue).Substring(0, 4);
                    // Each product is numbered StartNumber + 0.1, + 0.2 and so on.
                    dStartNumber += IncrementNumber;
                    excell_app.addData(iRow, NumberColumn, dStartNumber.ToString(), "", "", "", tableMainHeaderForeColor);
                    excell_app.addData(iRow, iColumn, "Defect Category Wise For " + arrEnumProducts.GetValue(iIndex)?.ToString() + " - " + codeValue + " ( " + sValue + " )", "", "", "", tableMainHeaderForeColor);
                    iRow++;
                    iColumn = defaultColumn;
                    excell_app.addData(iRow, iColumn++, "Defect Code", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(iRow, iColumn++, "Defect Description", "", "", "", tableHorizontalHeaderForeColor);
                    for (int index = 0; index < arrStrMonths.Length - 1; index++)
                    {
                        excell_app.addData(iRow, iColumn++, arrStrMonths[index], "", "", "", tableHorizontalHeaderForeColor);
                    }
                    excell_app.addData(iRow, iColumn++, "Total defects Upto the Month", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(iRow, iColumn++, "Contribution (%)", "", "", "", tableHorizontalHeaderForeColor);
                    // The distinct categories are worked out again for each product. lstDefects
                    // does not change during a run, so every block lists the same categories in
                    // the same order.
                    var defectCategory = (from x in lstDefects
                                          group x by x.defect_catecory into y
                                          select y.First()).ToList();
                    // Labels and counts both start at start + 2, directly under the header.
                    iRow = stratTableDefectCategory;
                    iRow++;
                    for (int index = 0; index < defectCategory.Count; index++)
                    {
                        iColumn = defaultColumn;
                        iRow++;
                        int iDefectCategoryCode = defectCategory[index].defect_catecory_code;
                        string sDefectCategoryCode = iDefectCategoryCode.ToString("D2");
                        excell_app.addData(iRow, iColumn, sDefectCategoryCode, "", "", "", tableVarticalHeaderForeColor);
                        excell_app.addData(iRow, iColumn + 1, defectCategory[index].defect_catecory, "", "", "", tableVarticalHeaderForeColor);
                    }
                    // Counts start on the first category row, directly under the header, in step
                    // with the labels.
                    iRow = stratTableDefectCategory + 2;
                    double dTotalProductCount = 0;
                    double[] arrMonthDefectCount = new double[defectCategory.Count];
                    double dTotalMonthCount;
                    for (int defectCategoryIndex = 0; defectCategoryIndex < defectCategory.Count; defectCategoryIndex++)
                    {
                        iColumn = defaultDefectColumn;
                        dTotalMonthCount = 0;
                        for (int indexofmonth = 0; indexofmonth < arrIntMonths.Length; indexofmonth++)
                        {
                            var defectWiseRows = from dr in objdataTable.Rows.Cast<DataRow>()
                                                 where ((DateTime)dr[dateFieldName]).Month == arrIntMonths[indexofmonth]
                                                 && (int)dr["defect_catecory_code"] == defectCategory[defectCategoryIndex].defect_catecory_code
                                                 && (string)dr["device_type"] == sValue
                                                 select dr;
                            dTotalMonthCount = dTotalMonthCount + defectWiseRows.Count();
                            if (defectWiseRows.Count() > 0)
                            {
                                excell_app.addData(iRow, iColumn++, defectWiseRows.Count().ToString(), "", "", "", tableDataForeColor);
                            }
                            else
                            {
                                excell_app.addData(iRow, iColumn++, "-", "", "", "", tableNullDataForeColor);
                            }
                        }
                        // The year total goes in column 16. The row index moves on once the
                        // category's twelve months are written.
                        excell_app.addData(iRow, iColumn++, dTotalMonthCount.ToString(), "", "", "", tableResultDataForeColor);
                        arrMonthDefectCount[defectCategoryIndex] = dTotalMonthCount;
                        dTotalProductCount = dTotalProductCount + dTotalMonthCount;
                        iRow++;
                    }
                    iRow = stratTableDefectCategory + 2;
                    for (int defectCategoryIndex = 0; defectCategoryIndex < defectCategory.Count; defectCategoryIndex++)
                    {
                        iColumn = defaultDefectColumn;
                        iColumn = iColumn + arrIntMonths.Length + 1;
                        double per = 0.0;
                        try
                        {
                            // With no defects for this product, 0/0 gives NaN, which is written as
                            // "0".
                            per = arrMonthDefectCount[defectCategoryIndex] * 100 / dTotalProductCount;
                        }
                        catch (Exception e) { }
                        if (double.IsNaN(per))
                            excell_app.addData(iRow, iColumn, "0", "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                        else
                            excell_app.addData(iRow, iColumn, per.ToString(), "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                        iRow++;
                    }
                    iColumn = defaultColumn;
                    // The totals row is start + categories + 3. For example, with seven categories
                    // it is 277 + 7 + 3 = 287, and the contribution row at 288 is the last row of
                    // the 12-row block.
                    iRow = stratTableDefectCategory + 2 + defectCategory.Count + 1;
                    excell_app.addData(iRow, iColumn, "Total Defects", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(++iRow, iColumn, "Contribution % ", "", "", "", tableHorizontalHeaderForeColor);
                    iColumn = defaultDefectColumn;
                    dTotalMonthCount = 0;
                    arrMonthDefectCount = new double[arrIntMonths.Length];
                    iRow = stratTableDefectCategory + 2 + defectCategory.Count + 1;
                    for (int indexofmonth = 0; indexofmonth < arrIntMonths.Length; indexofmonth++)
                    {
                        var defectWiseRows = from dr in objdataTable.Rows.Cast<DataRow>()
                                             where ((DateTime)dr[dateFieldName]).Month == arrIntMonths[indexofmonth]
                                             && (string)dr["device_type"] == sValue
                                             select dr;
                        arrMonthDefectCount[indexofmonth] = defectWiseRows.Count();
                        dTotalMonthCount = dTotalMonthCount + defectWiseRows.Count();
                        excell_app.addData(iRow, iColumn++, defectWiseRows.Count().ToString(), "", "", "", tableResultDataForeColor);
                    }
                    // The grand total of the product's monthly totals goes in column 16.
                    excell_app.addData(iRow, iColumn, arrMonthDefectCount.Sum().ToString(), "", "", "", tableResultDataForeColor);
                    iRow++;
                    iColumn = defaultDefectColumn;
                    for (int indexofmonth = 0; indexofmonth < arrIntMonths.Length; indexofmonth++)
                    {
                        double per = 0.0;
                        try
                        {
                            per = arrMonthDefectCount[indexofmonth] * 100 / dTotalProductCount;
                        }
                        catch (Exception e) { }
                        if (double.IsNaN(per))
                            excell_app.addData(iRow, iColumn, "0", "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                        else
                            excell_app.addData(iRow, iColumn, per.ToString(), "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                        iColumn++;
                    }
                    // The grand contribution for the product is written as 100.
                    excell_app.addData(iRow, iColumn, "100", "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                }
            }

            /// <summary>
            /// Writes one injection-stage table per product. Returns the last row written, so
            /// callers can place the skipped-device list below it.
            /// </summary>
            private int GenerateDefectInjectionStageProductWiseReport(DataTable objdataTable, string dateFieldName)
            {
                // Products come in enum order. The block start row moves down before each product,
                // so the all-products table above keeps its rows.
                Array arrEnumProducts = Enum.GetValues(typeof(JobCardConstants.enumProducts));
                double dStartNumber = StartNumber;
                for (int iIndex = 0; iIndex < arrEnumProducts.Length; iIndex++)
                {
                    // The start row is advanced before writing, so the first product block starts
                    // at 325 + 12 = 337. The row this method returns is therefore the contribution
                    // row of the last product block.
                    stratTableInjectionStage = stratTableInjectionStage + stratTableInjectionStageHeight;
                    // Blocks start at 337, 349, 361 and so on, 12 rows apart.
                    iRow = stratTableInjectionStage;
                    iColumn = defaultColumn;
                    string sValue = CommonFunctions.GetEnumDescription((Enum)arrEnumProducts.GetValue(iIndex));
                    // Same product-code rule: the enum value needs at least four digits.
                    int HasCodeValue = ((JobCardConstants.enumProducts)arrEnumProducts.GetValue(iIndex)).GetHashCode();
                    string codeValue = Convert.ToString(HasCodeValue).Substring(0, 4);
                    dStartNumber += IncrementNumber;
                    excell_app.addData(iRow, NumberColumn, dStartNumber.ToString(), "", "", "", tableMainHeaderForeColor);
                    excell_app.addData(iRow, iColumn, "Defect Injection Stage Wise For " + arrEnumProducts.GetValue(iIndex)?.ToString() + " - " + codeValue + " ( " + sValue + " )", "", "", "", tableMainHeaderForeColor);
                    iRow++;
                    iColumn = defaultColumn;
                    excell_app.addData(iRow, iColumn++, "Injection Stage Code", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(iRow, iColumn++, "Injection Stage Description", "", "", "", tableHorizontalHeaderForeColor);
                    for (int index = 0; index < arrStrMonths.Length - 1; index++)
                    {
                        excell_app.addData(iRow, iColumn++, arrStrMonths[index], "", "", "", tableHorizontalHeaderForeColor);
                    }
                    excell_app.addData(iRow, iColumn++, "Total defects Upto the Month", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(iRow, iColumn++, "Contribution (%)", "", "", "", tableHorizontalHeaderForeColor);
                    // The distinct stage codes are worked out again for each product, giving the
                    // same list every time within a run.
                    var defectInjectionStage = (from x in lstDefects
                                                group x by x.defect_injection_stage_code into y
                                                select y.First()).ToList();
                    // Stage rows start at start + 2, directly under the header.
                    iRow = stratTableInjectionStage + 2;
                    for (int index = 0; index < defectInjectionStage.Count; index++)
                    {
                        iColumn = defaultColumn;
                        int iDefectInjectionStageCode = defectInjectionStage[index].defect_injection_stage_code;
                        string sdefectInjectionStageCode = iDefectInjectionStageCode.ToString("D2");
                        excell_app.addData(iRow, iColumn, sdefectInjectionStageCode, "", "", "", tableVarticalHeaderForeColor);
                        excell_app.addData(iRow, iColumn + 1, defectInjectionStage[index].defect_injection_stage, "", "", "", tableVarticalHeaderForeColor);
                        iRow++;
                    }
                    // Counts start on the first stage row, in step with the labels written just
                    // above.
                    iRow = stratTableInjectionStage + 2;
                    double dTotalProductCount = 0;
                    double[] arrMonthDefectCount = new double[defectInjectionStage.Count];
                    double dTotalMonthCount;
                    for (int _stageIndex = 0; _stageIndex < defectInjectionStage.Count; _stageIndex++)
                    {
                        iColumn = defaultDefectColumn;
                        dTotalMonthCount = 0;
                        for (int indexofmonth = 0; indexofmonth < arrIntMonths.Length; indexofmonth++)
                        {
                            // Both the stage code and the product must match.
                            var defectWiseRows = from dr in objdataTable.Rows.Cast<DataRow>()
                                                 where ((DateTime)dr[dateFieldName]).Month == arrIntMonths[indexofmonth]
                                                 && (int)dr["defect_injection_stage_code"] == defectInjectionStage[_stageIndex].defect_injection_stage_code
                                                 && (string)dr["device_type"] == sValue
                                                 select dr;
                            dTotalMonthCount = dTotalMonthCount + defectWiseRows.Count();
                            if (defectWiseRows.Count() > 0)
                            {
                                excell_app.addData(iRow, iColumn++, defectWiseRows.Count().ToString(), "", "", "", tableDataForeColor);
                            }
                            else
                            {
                                excell_app.addData(iRow, iColumn++, "-", "", "", "", tableNullDataForeColor);
                            }
                        }
                        excell_app.addData(iRow, iColumn++, dTotalMonthCount.ToString(), "", "", "", tableResultDataForeColor);
                        arrMonthDefectCount[_stageIndex] = dTotalMonthCount;
                        dTotalProductCount = dTotalProductCount + dTotalMonthCount;
                        iRow++;
                    }
                    iRow = stratTableInjectionStage + 2;
                    for (int _stageIndex = 0; _stageIndex < defectInjectionStage.Count; _stageIndex++)
                    {
                        iColumn = defaultDefectColumn;
                        iColumn = iColumn + arrIntMonths.Length + 1;
                        double per = 0.0;
                        try
                        {
                            // With no defects for this product, 0/0 gives NaN, which is written as
                            // "0".
                            per = arrMonthDefectCount[_stageIndex] * 100 / dTotalProductCount;
                        }
                        catch (Exception e) { }
                        if (double.IsNaN(per))
                            excell_app.addData(iRow, iColumn, "0", "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                        else
                            excell_app.addData(iRow, iColumn, per.ToString(), "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                        iRow++;
                    }
                    iRow = stratTableInjectionStage;
                    iColumn = defaultColumn;
                    // The totals row is start + stages + 3, and the contribution row is one below
                    // it. For the last product, that contribution row is the value this method
                    // returns.
                    iRow = stratTableInjectionStage + 2 + defectInjectionStage.Count + 1;
                    excell_app.addData(iRow, iColumn, "Total Defects", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(++iRow, iColumn, "Contribution % ", "", "", "", tableHorizontalHeaderForeColor);
                    iColumn = defaultDefectColumn;
                    dTotalMonthCount = 0;
                    arrMonthDefectCount = new double[arrIntMonths.Length];
                    iRow = stratTableInjectionStage + 2 + defectInjectionStage.Count + 1;
                    for (int indexofmonth = 0; indexofmonth < arrIntMonths.Length; indexofmonth++)
                    {
                        var defectWiseRows = from dr in objdataTable.Rows.Cast<DataRow>()
                                             where ((DateTime)dr[dateFieldName]).Month == arrIntMonths[indexofmonth]
                                             && (string)dr["device_type"] == sValue
                                             select dr;
                        arrMonthDefectCount[indexofmonth] = defectWiseRows.Count();
                        dTotalMonthCount = dTotalMonthCount + defectWiseRows.Count();
                        excell_app.addData(iRow, iColumn++, defectWiseRows.Count().ToString(), "", "", "", tableResultDataForeColor);
                    }
                    // The grand total of the product's monthly totals goes in column 16.
                    excell_app.addData(iRow, iColumn, arrMonthDefectCount.Sum().ToString(), "", "", "", tableResultDataForeColor);
                    iRow++;
                    iColumn = defaultDefectColumn;
                    for (int indexofmonth = 0; indexofmonth < arrIntMonths.Length; indexofmonth++)
                    {
                        double per = 0.0;
                        try
                        {
                            per = arrMonthDefectCount[indexofmonth] * 100 / dTotalProductCount;
                        }
                        catch (Exception e) { }
                        if (double.IsNaN(per))
                            excell_app.addData(iRow, iColumn, "0", "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                        else
                            excell_app.addData(iRow, iColumn, per.ToString(), "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                        iColumn++;
                    }
                    // The grand contribution for the product is written as 100.
                    excell_app.addData(iRow, iColumn, "100", "", "", JobCardConstants.strDoubleFormate, tableResultDataForeColor);
                }
                // This is the contribution-percentage row of the last product block.
                // GenerateSkipedRecords starts two rows below it.
                return iRow;
            }

            #region Calibration report
            /// <summary>
            /// Builds the calibration report. The layout is the same as the PCB report but without
            /// section numbers, and the product matrix covers all twelve months.
            /// </summary>
            private void btnCalibrationTestReport_Click(object sender, EventArgs e)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    this.Enabled = false;
                    // Date and result columns of the calibration records. The calibration defect
                    // query must expose the date under the same name, because the helpers filter
                    // both tables by it.
                    string sDateField = "calibration_start_time";
                    string sResultField = "calibration_result";
                    string sTestType = "CalibrationTest";
                    string sTestTypeLongName = "Calibration";
                    // The workbook is named "CalibrationTest" through openApp and closeApp, and
                    // the raw sheet becomes "CommonTableCalibrationTest".
                    excell_app = new ExcelDoc();
                    string sPath = excell_app.CreateDirectory();
                    excell_app.openApp(sPath, sTestType);

                    setDefaultParameters();

                    // Calibration records for the whole period, filtered in memory by the code
                    // below.
                    DataTable objDataTable = objCalibrationTestRecordADO.GetCalibrationRecordForMonthAndYear(startDateTime, endDateTime);
                    excell_app.addData(dateHeaderRow, dateHeaderRow, "Date :", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(dateHeaderRow, dateHeaderRow + 1, System.DateTime.Now.ToString(Constants.DATE_AND_TIME_FORMAT), "", "", strExcelDateFormat, headerForeColor);

                    excell_app.addData(reportTargetX, reportTargetY, "Target : ", "", "", "", tableHorizontalHeaderForeColor);
                    // The target is the shared JobCardConstants value, so every stage is reported
                    // against the same figure.
                    double value = JobCardConstants.Target / 100.0;
                    excell_app.addData(reportTargetX, reportTargetY + 1, Convert.ToString(value), "", "", JobCardConstants.strPercentageFormate, headerForeColor);
                    int iRowCounter = 6;
                    int iColumnCounter = defaultColumn;
                    string strEndYear = Convert.ToString(startYear + 1);
                    excell_app.addHeader(reportHederX, reportHederY, "First Pass Yield (FPY) at LM " + sTestTypeLongName + " Testing in the year " + startYear.ToString() + "-" + strEndYear.Substring(2, 2) + " upto " + endDateTime.ToString(strMonthFormat), "", "", "", tableResultDataForeColor);
                    // No section number is written for the first two sections, but the helpers
                    // still write StartNumber beside their titles. This handler neither resets nor
                    // increments it, so every helper section shows the value left from an earlier
                    // PCB run on this form, or 1 on a fresh form.
                    excell_app.addData(iRowCounter, iColumnCounter++, "FPY over all LM Products", "", "", "", tableMainHeaderForeColor);
                    iRowCounter++;
                    GenerateFpyAllProduct(objDataTable, iRowCounter, sDateField, sResultField);

                    iRowCounter = 23;
                    iColumnCounter = defaultColumn;
                    excell_app.addData(iRowCounter, iColumnCounter++, "FPY% by LM PCB/Product", "", "", "", tableMainHeaderForeColor);
                    iRowCounter++;

                    iColumnCounter = 2;
                    excell_app.addData(iRowCounter, iColumnCounter++, "Months (" + startYear.ToString() + " - " + (startYear + 1).ToString() + ")", "", "", "", tableHorizontalHeaderForeColor);
                    Array arrEnumProducts = Enum.GetValues(typeof(JobCardConstants.enumProducts));
                    int iEnumProductsRow = iRowCounter;
                    int cProducts = iEnumProductsRow + 1;
                    for (int iIndex = 0; iIndex < arrEnumProducts.Length; iIndex++)
                    {
                        string sValue = CommonFunctions.GetEnumDescription((Enum)arrEnumProducts.GetValue(iIndex));
                        excell_app.addData(iEnumProductsRow, iColumnCounter, sValue, "", "", "", tableHorizontalHeaderForeColor);
                        excell_app.addData(cProducts, iColumnCounter, arrEnumProducts.GetValue(iIndex).ToString(), "", "", "", tableHorizontalHeaderForeColor);
                        iRowCounter = 25;
                        double dmronthstagetestcount = 0;
                        double dmronthstagetestpassCount = 0;

                        // Unlike the PCB matrix, this loop covers all twelve months, so any month
                        // with calibration records in the period gets a cell.
                        for (int m = 0; m < arrIntMonths.Length; m++)
                        {
                            var cteststagetestcount = from dr in objDataTable.Rows.Cast<DataRow>()
                                                      where ((DateTime)dr[sDateField]).Month == arrIntMonths[m]
                                                      && (string)dr["device_type"] == sValue
                                                      select dr;

                            var cstagetestpassCount = from dr in objDataTable.Rows.Cast<DataRow>()
                                                      where ((DateTime)dr[sDateField]).Month == arrIntMonths[m]
                                                      && (string)dr["device_type"] == sValue
                                                      && (bool)dr[sResultField] == true
                                                      select dr;
                            iRowCounter++;
                            if (cteststagetestcount.Count() > 0)
                            {
                                dmronthstagetestcount += cteststagetestcount.Count();
                                dmronthstagetestpassCount += cstagetestpassCount.Count();
                                double d = 0.0;
                                // Integer division truncates the monthly percentage. For example,
                                // 7 of 9 gives 77.
                                d = cstagetestpassCount.Count() * 100 / cteststagetestcount.Count();
                                // The monthly cell is written without a number format, while the
                                // totals cell below uses the double format.
                                excell_app.addData(iRowCounter, iColumnCounter, d.ToString(), "", "", "", tableResultDataForeColor);
                            }
                        }
                        double dTotalPercentage = 100;
                        // 0/0 gives NaN when the product had no calibration tests. That case is
                        // shown as 100 here, where the PCB report shows 0.
                        dTotalPercentage = dmronthstagetestpassCount * 100 / dmronthstagetestcount;

                        iRowCounter = 25 + arrIntMonths.Length + 1;
                        if (double.IsNaN(dTotalPercentage))
                        {
                            dTotalPercentage = 100;
                            excell_app.addData(iRowCounter, iColumnCounter++, dTotalPercentage.ToString(), "", "", JobCardConstants.strDoubleFormate, tableDataForeColor);
                        }
                        else
                            excell_app.addData(iRowCounter, iColumnCounter++, dTotalPercentage.ToString(), "", "", JobCardConstants.strDoubleFormate, tableDataForeColor);
                        iRowCounter++;
                        iColumnCounter++;
                    }

                    iColumnCounter = defaultColumn;
                    iRowCounter = 26;

                    for (int index = 0; index < arrStrMonths.Length; index++)
                    {
                        excell_app.addData(iRowCounter++, iColumnCounter, arrStrMonths[index], "", "", "", tableVarticalHeaderForeColor);
                    }

                    // Calibration defect rows. The helpers filter them on calibration_start_time,
                    // so this table must carry that column.
                    DataTable objDefectTable = objCalibrationTestRecordADO.GetCalibrationDefectRecords(startDateTime, endDateTime);
                    // The helpers run in the same order as in the PCB report, so the category and
                    // injection-stage start rows move only after their all-products tables are
                    // written.
                    GenerateProductWiseReport(objDataTable, objDefectTable, sDateField, sResultField);
                    GenerateDefectWiseReport(objDefectTable, sDateField);
                    GenerateDefectProductWiseReport(objDefectTable, sDateField);
                    GenerateDefectCategoryWiseReport(objDefectTable, sDateField);
                    GenerateDefectCategoryProductWiseReport(objDefectTable, sDateField);
                    GenerateDefectInjectionStageWiseReport(objDefectTable, sDateField);
                    GenerateDefectInjectionStageProductWiseReport(objDefectTable, sDateField);
                    // The cursor returns to normal before the raw sheet is written and the
                    // workbook closed.
                    this.Cursor = Cursors.Default;
                    GenerateCommonTable(sPath, objDataTable, objDefectTable, excell_app, sTestType, sResultField, sDateField);
                    excell_app.closeApp(sPath, sTestType);
                    MessageBox.Show("Report generated successfully.\nLocation = " + sPath);

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error during report generation.");
                }
                // The form comes back whether the calibration report succeeded or failed.
                this.Enabled = true;
            }

            #endregion

            #region NormalBatch report
            /// <summary>
            /// Builds the normal batch report in the same layout as the calibration report.
            /// </summary>
            private void btnNormalBatchTestReport_Click(object sender, EventArgs e)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    this.Enabled = false;
                    // Normal batch record columns. These names are looked up directly in each
                    // DataRow, so the query must return them exactly.
                    string sDateField = "normal_batch_start_time";
                    string sResultField = "normal_batch_result";
                    string sTestType = "NormalBatchTest";
                    string sTestTypeLongName = "Normal Batch";
                    excell_app = new ExcelDoc();
                    string sPath = excell_app.CreateDirectory();
                    excell_app.openApp(sPath, sTestType);

                    setDefaultParameters();

                    // Normal batch records for the whole period.
                    DataTable objDataTable = objNormalBatchRecordADO.GetNormalTestRecordForMonthAndYear(startDateTime, endDateTime);
                    excell_app.addData(dateHeaderRow, dateHeaderRow, "Date :", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(dateHeaderRow, dateHeaderRow + 1, System.DateTime.Now.ToString(Constants.DATE_AND_TIME_FORMAT), "", "", strExcelDateFormat, headerForeColor);

                    excell_app.addData(reportTargetX, reportTargetY, "Target : ", "", "", "", tableHorizontalHeaderForeColor);
                    double value = JobCardConstants.Target / 100.0;
                    excell_app.addData(reportTargetX, reportTargetY + 1, Convert.ToString(value), "", "", JobCardConstants.strPercentageFormate, headerForeColor);
                    int iRowCounter = 6;
                    int iColumnCounter = defaultColumn;
                    string strEndYear = Convert.ToString(startYear + 1);
                    excell_app.addHeader(reportHederX, reportHederY, "First Pass Yield (FPY) at LM " + sTestTypeLongName + " Testing in the year " + startYear.ToString() + "-" + strEndYear.Substring(2, 2) + " upto " + endDateTime.ToString(strMonthFormat), "", "", "", tableResultDataForeColor);
                    // As in the calibration report, row 6 gets only the title, with no section
                    // number.
                    excell_app.addData(iRowCounter, iColumnCounter++, "FPY over all LM Products", "", "", "", tableMainHeaderForeColor);
                    iRowCounter++;
                    GenerateFpyAllProduct(objDataTable, iRowCounter, sDateField, sResultField);

                    iRowCounter = 23;
                    iColumnCounter = defaultColumn;
                    excell_app.addData(iRowCounter, iColumnCounter++, "FPY% by LM PCB/Product", "", "", "", tableMainHeaderForeColor);
                    iRowCounter++;

                    iColumnCounter = 2;
                    excell_app.addData(iRowCounter, iColumnCounter++, "Months (" + startYear.ToString() + " - " + (startYear + 1).ToString() + ")", "", "", "", tableHorizontalHeaderForeColor);
                    Array arrEnumProducts = Enum.GetValues(typeof(JobCardConstants.enumProducts));
                    int iEnumProductsRow = iRowCounter;
                    int cProducts = iEnumProductsRow + 1;
                    for (int iIndex = 0; iIndex < arrEnumProducts.Length; iIndex++)
                    {
                        string sValue = CommonFunctions.GetEnumDescription((Enum)arrEnumProducts.GetValue(iIndex));
                        excell_app.addData(iEnumProductsRow, iColumnCounter, sValue, "", "", "", tableHorizontalHeaderForeColor);
                        excell_app.addData(cProducts, iColumnCounter, arrEnumProducts.GetValue(iIndex).ToString(), "", "", "", tableHorizontalHeaderForeColor);
                        iRowCounter = 25;
                        double dmronthstagetestcount = 0;
                        double dmronthstagetestpassCount = 0;

                        // All twelve months are covered here, with no current-month cut-off.
                        for (int m = 0; m < arrIntMonths.Length; m++)
                        {
                            var cteststagetestcount = from dr in objDataTable.Rows.Cast<DataRow>()
                                                      where ((DateTime)dr[sDateField]).Month == arrIntMonths[m]
                                                      && (string)dr["device_type"] == sValue
                                                      select dr;

                            var cstagetestpassCount = from dr in objDataTable.Rows.Cast<DataRow>()
                                                      where ((DateTime)dr[sDateField]).Month == arrIntMonths[m]
                                                      && (string)dr["device_type"] == sValue
                                                      && (bool)dr[sResultField] == true
                                                      select dr;
                            iRowCounter++;
                            if (cteststagetestcount.Count() > 0)
                            {
                                dmronthstagetestcount += cteststagetestcount.Count();
                                dmronthstagetestpassCount += cstagetestpassCount.Count();
                                // Integer percentage, truncated. For example, 7 of 9 gives 77.
                                int j = cstagetestpassCount.Count() * 100 / cteststagetestcount.Count();
                                excell_app.addData(iRowCounter, iColumnCounter, j.ToString(), "", "", "", tableResultDataForeColor);
                            }
                        }
                        // 0/0 gives NaN when the product had no tests; that is written as "100".
                        double dTotalPercentage = dmronthstagetestpassCount * 100 / dmronthstagetestcount;

                        iRowCounter = 25 + arrIntMonths.Length + 1;
                        if (double.IsNaN(dTotalPercentage))
                            excell_app.addData(iRowCounter, iColumnCounter++, "100", "", "", JobCardConstants.strDoubleFormate, tableDataForeColor);
                        else
                            excell_app.addData(iRowCounter, iColumnCounter++, dTotalPercentage.ToString(), "", "", JobCardConstants.strDoubleFormate, tableDataForeColor);
                        iRowCounter++;
                        iColumnCounter++;
                    }

                    iColumnCounter = defaultColumn;
                    iRowCounter = 26;

                    for (int index = 0; index < arrStrMonths.Length; index++)
                    {
                        excell_app.addData(iRowCounter++, iColumnCounter, arrStrMonths[index], "", "", "", tableVarticalHeaderForeColor);
                    }

                    // Normal batch defect rows, which the helpers filter on
                    // normal_batch_start_time.
                    DataTable objDefectTable = objNormalBatchRecordADO.GetNormalTestDefectRecords(startDateTime, endDateTime);
                    GenerateProductWiseReport(objDataTable, objDefectTable, sDateField, sResultField);
                    GenerateDefectWiseReport(objDefectTable, sDateField);
                    GenerateDefectProductWiseReport(objDefectTable, sDateField);
                    GenerateDefectCategoryWiseReport(objDefectTable, sDateField);
                    GenerateDefectCategoryProductWiseReport(objDefectTable, sDateField);
                    GenerateDefectInjectionStageWiseReport(objDefectTable, sDateField);
                    // The returned row is discarded, because the normal batch report lists no
                    // skipped devices.
                    GenerateDefectInjectionStageProductWiseReport(objDefectTable, sDateField);
                    this.Cursor = Cursors.Default;
                    GenerateCommonTable(sPath, objDataTable, objDefectTable, excell_app, sTestType, sResultField, sDateField);
                    excell_app.closeApp(sPath, sTestType);
                    // Reports the shared output folder after the workbook has been closed.
                    MessageBox.Show("Report generated successfully.\nLocation = " + sPath);

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error during report generation.");
                }
                this.Enabled = true;
            }

            #endregion

            #region RampTest report
            /// <summary>
            /// Builds the ramp test report. It also lists skipped devices below the last
            /// injection-stage block.
            /// </summary>
            private void btnRampTestReport_Click(object sender, EventArgs e)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    this.Enabled = false;
                    // Ramp record columns. The ramp defect and skipped-record queries are read
                    // under the same date column name on the raw sheet.
                    string sDateField = "ramp_test_start_time";
                    string sResultField = "ramp_test_result";
                    string sTestType = "RampTest";
                    string sTestTypeLongName = "RAMP";
                    excell_app = new ExcelDoc();
                    string sPath = excell_app.CreateDirectory();
                    excell_app.openApp(sPath, sTestType);

                    setDefaultParameters();

                    // Ramp records for the whole period.
                    DataTable objDataTable = objRampTestRecordADO.GetRampTestRecordForMonthAndYear(startDateTime, endDateTime);
                    excell_app.addData(dateHeaderRow, dateHeaderRow, "Date :", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(dateHeaderRow, dateHeaderRow + 1, System.DateTime.Now.ToString(Constants.DATE_AND_TIME_FORMAT), "", "", strExcelDateFormat, headerForeColor);

                    excell_app.addData(reportTargetX, reportTargetY, "Target : ", "", "", "", tableHorizontalHeaderForeColor);
                    double value = JobCardConstants.Target / 100.0;
                    excell_app.addData(reportTargetX, reportTargetY + 1, Convert.ToString(value), "", "", JobCardConstants.strPercentageFormate, headerForeColor);
                    int iRowCounter = 6;
                    int iColumnCounter = defaultColumn;
                    string strEndYear = Convert.ToString(startYear + 1);
                    excell_app.addHeader(reportHederX, reportHederY, "First Pass Yield (FPY) at LM " + sTestTypeLongName + " Testing in the year " + startYear.ToString() + "-" + strEndYear.Substring(2, 2) + " upto " + endDateTime.ToString(strMonthFormat), "", "", "", tableResultDataForeColor);
                    excell_app.addData(iRowCounter, iColumnCounter++, "FPY over all LM Products", "", "", "", tableMainHeaderForeColor);
                    iRowCounter++;
                    GenerateFpyAllProduct(objDataTable, iRowCounter, sDateField, sResultField);

                    iRowCounter = 23;
                    iColumnCounter = defaultColumn;
                    excell_app.addData(iRowCounter, iColumnCounter++, "FPY% by LM PCB/Product", "", "", "", tableMainHeaderForeColor);
                    iRowCounter++;

                    iColumnCounter = 2;
                    excell_app.addData(iRowCounter, iColumnCounter++, "Months (" + startYear.ToString() + " - " + (startYear + 1).ToString() + ")", "", "", "", tableHorizontalHeaderForeColor);
                    Array arrEnumProducts = Enum.GetValues(typeof(JobCardConstants.enumProducts));
                    int iEnumProductsRow = iRowCounter;
                    int cProducts = iEnumProductsRow + 1;
                    for (int iIndex = 0; iIndex < arrEnumProducts.Length; iIndex++)
                    {
                        string sValue = CommonFunctions.GetEnumDescription((Enum)arrEnumProducts.GetValue(iIndex));
                        excell_app.addData(iEnumProductsRow, iColumnCounter, sValue, "", "", "", tableHorizontalHeaderForeColor);
                        excell_app.addData(cProducts, iColumnCounter, arrEnumProducts.GetValue(iIndex).ToString(), "", "", "", tableHorizontalHeaderForeColor);
                        iRowCounter = 25;
                        double dmronthstagetestcount = 0;
                        double dmronthstagetestpassCount = 0;

                        // All twelve months are covered, as in the calibration and normal batch
                        // reports.
                        for (int m = 0; m < arrIntMonths.Length; m++)
                        {
                            var cteststagetestcount = from dr in objDataTable.Rows.Cast<DataRow>()
                                                      where ((DateTime)dr[sDateField]).Month == arrIntMonths[m]
                                                      && (string)dr["device_type"] == sValue
                                                      select dr;

                            var cstagetestpassCount = from dr in objDataTable.Rows.Cast<DataRow>()
                                                      where ((DateTime)dr[sDateField]).Month == arrIntMonths[m]
                                                      && (string)dr["device_type"] == sValue
                                                      && (bool)dr[sResultField] == true
                                                      select dr;
                            iRowCounter++;
                            if (cteststagetestcount.Count() > 0)
                            {
                                dmronthstagetestcount += cteststagetestcount.Count();
                                dmronthstagetestpassCount += cstagetestpassCount.Count();
                                // Integer percentage, truncated. For example, 7 of 9 gives 77.
                                int j = cstagetestpassCount.Count() * 100 / cteststagetestcount.Count();
                                excell_app.addData(iRowCounter, iColumnCounter, j.ToString(), "", "", "", tableResultDataForeColor);
                            }
                        }
                        // 0/0 gives NaN when the product had no tests; that is written as "100".
                        double dTotalPercentage = dmronthstagetestpassCount * 100 / dmronthstagetestcount;

                        iRowCounter = 25 + arrIntMonths.Length + 1;
                        if (double.IsNaN(dTotalPercentage))
                            excell_app.addData(iRowCounter, iColumnCounter++, "100", "", "", JobCardConstants.strDoubleFormate, tableDataForeColor);
                        else
                            excell_app.addData(iRowCounter, iColumnCounter++, dTotalPercentage.ToString(), "", "", JobCardConstants.strDoubleFormate, tableDataForeColor);
                        iRowCounter++;
                        iColumnCounter++;
                    }

                    iColumnCounter = defaultColumn;
                    iRowCounter = 26;

                    for (int index = 0; index < arrStrMonths.Length; index++)
                    {
                        excell_app.addData(iRowCounter++, iColumnCounter, arrStrMonths[index], "", "", "", tableVarticalHeaderForeColor);
                    }

                    // Ramp defect rows, which the helpers filter on ramp_test_start_time.
                    DataTable objDefectTable = objRampTestRecordADO.GetRampTestDefectRecords(startDateTime, endDateTime);
                    GenerateProductWiseReport(objDataTable, objDefectTable, sDateField, sResultField);
                    GenerateDefectWiseReport(objDefectTable, sDateField);
                    GenerateDefectProductWiseReport(objDefectTable, sDateField);
                    GenerateDefectCategoryWiseReport(objDefectTable, sDateField);
                    GenerateDefectCategoryProductWiseReport(objDefectTable, sDateField);
                    GenerateDefectInjectionStageWiseReport(objDefectTable, sDateField);
                    // Keeps the last row of the injection-stage blocks, so the skipped list can go
                    // below them.
                    int lastrowvalue = GenerateDefectInjectionStageProductWiseReport(objDefectTable, sDateField);
                    // From here on objDefectTable holds the skipped-device records. That is the
                    // table GenerateCommonTable later writes under "Defects :".
                    objDefectTable = objRampTestRecordADO.GetRampTestSkipedRecords(startDateTime, endDateTime);
                    // Writes the skipped list on the main sheet, starting two rows below that last
                    // row.
                    GenerateSkipedRecords(lastrowvalue, objDefectTable);
                    this.Cursor = Cursors.Default;
                    // The raw sheet gets the ramp records and the skipped-device rows.
                    GenerateCommonTable(sPath, objDataTable, objDefectTable, excell_app, sTestType, sResultField, sDateField);
                    excell_app.closeApp(sPath, sTestType);
                    MessageBox.Show("Report generated successfully.\nLocation = " + sPath);

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error during report generation.");
                }
                this.Enabled = true;
            }
            #endregion

            /// <summary>
            /// Lists skipped devices below the last injection-stage block. Nothing is written when
            /// the table is empty.
            /// </summary>
            private void GenerateSkipedRecords(int iLastRow, DataTable objDataTable)
            {
                // An empty table leaves the sheet unchanged below the last block.
                if (objDataTable.Rows.Count > 0)
                {
                    // defaultColumn (2) is used here as a row offset. It leaves one blank row
                    // after the last block before the title.
                    iLastRow += defaultColumn;
                    iColumn = defaultColumn;
                    // Example: with a last row of 400, the title goes on 402, the headers on 403,
                    // row 404 stays blank and the first device is on 405.
                    excell_app.addData(iLastRow, defaultColumn, "Skiped Device Records", "", "", "", tableMainHeaderForeColor);
                    iLastRow++;
                    // Three columns from column 2: the mapped record id, the device type and the
                    // internal serial number.
                    excell_app.addData(iLastRow, iColumn++, "test_record_id", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(iLastRow, iColumn++, "device_type", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(iLastRow, iColumn++, "internal_serial_number", "", "", "", tableHorizontalHeaderForeColor);
                    // One further increment in the loop leaves a blank row between the column
                    // headers and the first device.
                    iLastRow++;
                    iColumn = defaultColumn;
                    for (int i = 0; i < objDataTable.Rows.Count; i++)
                    {
                        // The skipped-record query must return the mapped id under
                        // "lmview_id_mapping.lmview_test_record_id".
                        int iAutoID = Convert.ToInt32(objDataTable.Rows[i]["lmview_id_mapping.lmview_test_record_id"]);
                        // Convert.ToString returns an empty string for DBNull, so a missing device
                        // type or serial number shows as a blank cell. A DBNull id, by contrast,
                        // makes Convert.ToInt32 throw.
                        string sDeviceType = Convert.ToString(objDataTable.Rows[i]["device_type"]);
                        string sInternalSerialNumber = Convert.ToString(objDataTable.Rows[i]["internal_serial_number"]);
                        iLastRow++;
                        iColumn = defaultColumn;
                        excell_app.addData(iLastRow, iColumn++, iAutoID.ToString(), "", "", "", tableDataForeColor);
                        excell_app.addData(iLastRow, iColumn++, sDeviceType, "", "", "", tableDataForeColor);
                        excell_app.addData(iLastRow, iColumn++, sInternalSerialNumber, "", "", "", tableDataForeColor);
                    }
                }
            }

            #region 7dayTest report
            /// <summary>
            /// Builds the seven-day test report. Like the ramp report, it appends the
            /// skipped-device list.
            /// </summary>
            private void btn7dayTestReport_Click(object sender, EventArgs e)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    this.Enabled = false;
                    // Seven-day record columns, looked up directly in each DataRow.
                    string sDateField = "day7_test_start_time";
                    string sResultField = "day7_result";
                    string sTestType = "Day7Test";
                    string sTestTypeLongName = "7 Day";
                    excell_app = new ExcelDoc();
                    string sPath = excell_app.CreateDirectory();
                    excell_app.openApp(sPath, sTestType);

                    setDefaultParameters();
                    // Seven-day records for the whole period.
                    DataTable objDataTable = obj_7dayTestRecordADO.Get7dayTestRecordForMonthAndYear(startDateTime, endDateTime);
                    excell_app.addData(dateHeaderRow, dateHeaderRow, "Date :", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(dateHeaderRow, dateHeaderRow + 1, System.DateTime.Now.ToString(Constants.DATE_AND_TIME_FORMAT), "", "", strExcelDateFormat, headerForeColor);

                    excell_app.addData(reportTargetX, reportTargetY, "Target : ", "", "", "", tableHorizontalHeaderForeColor);
                    double value = JobCardConstants.Target / 100.0;
                    excell_app.addData(reportTargetX, reportTargetY + 1, Convert.ToString(value), "", "", JobCardConstants.strPercentageFormate, headerForeColor);
                    int iRowCounter = 6;
                    int iColumnCounter = defaultColumn;
                    string strEndYear = Convert.ToString(startYear + 1);
                    excell_app.addHeader(reportHederX, reportHederY, "First Pass Yield (FPY) at LM " + sTestTypeLongName + " Testing in the year " + startYear.ToString() + "-" + strEndYear.Substring(2, 2) + " upto " + endDateTime.ToString(strMonthFormat), "", "", "", tableResultDataForeColor);
                    excell_app.addData(iRowCounter, iColumnCounter++, "FPY over all LM Products", "", "", "", tableMainHeaderForeColor);
                    iRowCounter++;
                    GenerateFpyAllProduct(objDataTable, iRowCounter, sDateField, sResultField);

                    iRowCounter = 23;
                    iColumnCounter = defaultColumn;
                    excell_app.addData(iRowCounter, iColumnCounter++, "FPY% by LM PCB/Product", "", "", "", tableMainHeaderForeColor);
                    iRowCounter++;

                    iColumnCounter = 2;
                    excell_app.addData(iRowCounter, iColumnCounter++, "Months (" + startYear.ToString() + " - " + (startYear + 1).ToString() + ")", "", "", "", tableHorizontalHeaderForeColor);
                    Array arrEnumProducts = Enum.GetValues(typeof(JobCardConstants.enumProducts));
                    int iEnumProductRow = iRowCounter;
                    int cProducts = iEnumProductRow + 1;
                    for (int iIndex = 0; iIndex < arrEnumProducts.Length; iIndex++)
                    {
                        string sValue = CommonFunctions.GetEnumDescription((Enum)arrEnumProducts.GetValue(iIndex));
                        excell_app.addData(iEnumProductRow, iColumnCounter, sValue, "", "", "", tableHorizontalHeaderForeColor);
                        excell_app.addData(cProducts, iColumnCounter, arrEnumProducts.GetValue(iIndex).ToString(), "", "", "", tableHorizontalHeaderForeColor);
                        iRowCounter = 25;
                        double dmronthstagetestcount = 0;
                        double dmronthstagetestpassCount = 0;

                        // All twelve months are covered, with no current-month cut-off.
                        for (int m = 0; m < arrIntMonths.Length; m++)
                        {
                            var cteststagetestcount = from dr in objDataTable.Rows.Cast<DataRow>()
                                                      where ((DateTime)dr[sDateField]).Month == arrIntMonths[m]
                                                      && (string)dr["device_type"] == sValue
                                                      select dr;

                            var cstagetestpassCount = from dr in objDataTable.Rows.Cast<DataRow>()
                                                      where ((DateTime)dr[sDateField]).Month == arrIntMonths[m]
                                                      && (string)dr["device_type"] == sValue
                                                      && (bool)dr[sResultField] == true
                                                      select dr;
                            iRowCounter++;
                            if (cteststagetestcount.Count() > 0)
                            {
                                dmronthstagetestcount += cteststagetestcount.Count();
                                dmronthstagetestpassCount += cstagetestpassCount.Count();
                                // Integer percentage, truncated. For example, 7 of 9 gives 77.
                                int j = cstagetestpassCount.Count() * 100 / cteststagetestcount.Count();
                                excell_app.addData(iRowCounter, iColumnCounter, j.ToString(), "", "", "", tableResultDataForeColor);
                            }
                        }
                        // 0/0 gives NaN when the product had no tests; that is written as "100".
                        double dTotalPercentage = dmronthstagetestpassCount * 100 / dmronthstagetestcount;

                        iRowCounter = 25 + arrIntMonths.Length + 1;
                        if (double.IsNaN(dTotalPercentage))
                            excell_app.addData(iRowCounter, iColumnCounter++, "100", "", "", JobCardConstants.strDoubleFormate, tableDataForeColor);
                        else
                            excell_app.addData(iRowCounter, iColumnCounter++, dTotalPercentage.ToString(), "", "", JobCardConstants.strDoubleFormate, tableDataForeColor);
                        iRowCounter++;
                        iColumnCounter++;
                    }

                    iColumnCounter = defaultColumn;
                    iRowCounter = 26;

                    for (int index = 0; index < arrStrMonths.Length; index++)
                    {
                        // The month labels here use the horizontal header colour; the other
                        // reports use the vertical header colour.
                        excell_app.addData(iRowCounter++, iColumnCounter, arrStrMonths[index], "", "", "", tableHorizontalHeaderForeColor);
                    }

                    // Seven-day defect rows, which the helpers filter on day7_test_start_time.
                    DataTable objDefectTable = obj_7dayTestRecordADO.Get7dayTestDefectRecords(startDateTime, endDateTime);
                    GenerateProductWiseReport(objDataTable, objDefectTable, sDateField, sResultField);
                    GenerateDefectWiseReport(objDefectTable, sDateField);
                    GenerateDefectProductWiseReport(objDefectTable, sDateField);
                    GenerateDefectCategoryWiseReport(objDefectTable, sDateField);
                    GenerateDefectCategoryProductWiseReport(objDefectTable, sDateField);
                    GenerateDefectInjectionStageWiseReport(objDefectTable, sDateField);
                    // Keeps the contribution row of the last product block, so the skipped list
                    // goes below it.
                    int lastrowvalue = GenerateDefectInjectionStageProductWiseReport(objDefectTable, sDateField);
                    // From here on objDefectTable holds the skipped-device records. That is the
                    // table GenerateCommonTable later writes under "Defects :".
                    objDefectTable = obj_7dayTestRecordADO.Get7dayTestSkipedRecords(startDateTime, endDateTime);
                    // Writes the seven-day skipped list two rows below that block.
                    GenerateSkipedRecords(lastrowvalue, objDefectTable);
                    this.Cursor = Cursors.Default;
                    GenerateCommonTable(sPath, objDataTable, objDefectTable, excell_app, sTestType, sResultField, sDateField);
                    excell_app.closeApp(sPath, sTestType);
                    MessageBox.Show("Report generated successfully.\nLocation = " + sPath);

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error during report generation.");
                }
                this.Enabled = true;

            }
            #endregion

            #endregion

            #endregion

            #region Event Handlers

            /// <summary>
            /// Empty load handler. Everything the form needs is prepared in the constructor.
            /// </summary>
            private void GenerateTestReport_Load(object sender, EventArgs e)
            {

            }

            /// <summary>
            /// Builds all five reports in one run, into one output folder, as separate workbooks
            /// named by test type. The button is hidden in the designer.
            /// </summary>
            private void btnAllReports_Click(object sender, EventArgs e)
            {
                // All five workbooks are built in sequence inside one try. An exception in any
                // stage skips that stage's closeApp and every stage after it.
                try
                {
                    this.Enabled = false;
                    this.Cursor = Cursors.WaitCursor;
                    #region jobcard
                    // The same record columns as the PCB handler.
                    string sDateField = "test_pass_date";
                    string sResultField = "test_result";
                    string sTestType = "Jobcard";
                    string sTestTypeLongName = "PCB";
                    excell_app = new ExcelDoc();
                    // The folder is created once. The later reports reuse sPath, so all five
                    // workbooks end up together.
                    string sPath = excell_app.CreateDirectory();
                    excell_app.openApp(sPath, sTestType);

                    // setDefaultParameters runs before each of the five reports, because each one
                    // advances the shared layout fields.
                    setDefaultParameters();

                    // PCB records for the whole period. The later stages each fetch their own
                    // tables under separate variable names.
                    DataTable objDataTable = objJobcardTestRecordADO.GetJobCardRecordForMonthAndYear(startDateTime, endDateTime);
                    excell_app.addData(dateHeaderRow, dateHeaderRow, "Date :", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(dateHeaderRow, dateHeaderRow + 1, System.DateTime.Now.ToString(Constants.DATE_AND_TIME_FORMAT), "", "", strExcelDateFormat, headerForeColor);

                    // Unlike the single-report handlers, the target here is written as text such
                    // as "95%", not as a formatted fraction.
                    excell_app.addData(reportTargetX, reportTargetY, "Target : " + JobCardConstants.Target + "%", "", "", "", tableHorizontalHeaderForeColor);

                    int iRowCounter = 6;
                    int iColumnCounter = defaultColumn;
                    string strEndYear = Convert.ToString(startYear + 1);
                    // This PCB workbook gets the title. Unlike its own handler, it writes no
                    // section numbers for the first two sections, and StartNumber is not reset.
                    excell_app.addHeader(reportHederX, reportHederY, "First Pass Yield (FPY) at LM " + sTestTypeLongName + " Testing in the year " + startYear.ToString() + "-" + strEndYear.Substring(2, 2) + " upto " + endDateTime.ToString(strMonthFormat), "", "", "", tableResultDataForeColor);
                    excell_app.addData(iRowCounter, iColumnCounter++, "FPY over all LM Products", "", "", "", tableMainHeaderForeColor);
                    iRowCounter++;
                    GenerateFpyAllProduct(objDataTable, iRowCounter, sDateField, sResultField);

                    iRowCounter = 23;
                    iColumnCounter = defaultColumn;
                    excell_app.addData(iRowCounter, iColumnCounter++, "FPY% by LM PCB/Product", "", "", "", tableMainHeaderForeColor);
                    iRowCounter++;

                    iColumnCounter = 2;
                    excell_app.addData(iRowCounter, iColumnCounter++, "Months (" + startYear.ToString() + " - " + (startYear + 1).ToString() + ")", "", "", "", tableHorizontalHeaderForeColor);
                    Array arrEnumProducts = Enum.GetValues(typeof(JobCardConstants.enumProducts));
                    int iEnumProductsRow = iRowCounter;
                    int cProducts = iEnumProductsRow + 1;
                    for (int iIndex = 0; iIndex < arrEnumProducts.Length; iIndex++)
                    {
                        string sValue = CommonFunctions.GetEnumDescription((Enum)arrEnumProducts.GetValue(iIndex));
                        excell_app.addData(iEnumProductsRow, iColumnCounter, sValue, "", "", "", tableHorizontalHeaderForeColor);
                        excell_app.addData(cProducts, iColumnCounter, arrEnumProducts.GetValue(iIndex).ToString(), "", "", "", tableHorizontalHeaderForeColor);
                        iRowCounter = 25;
                        double dstagetestcount_producttotal = 0;
                        double dstagetestpassCount_productpasstotal = 0;

                        // There is no current-month cut-off here, unlike the PCB handler, so all
                        // twelve months are written.
                        for (int m = 0; m < arrIntMonths.Length; m++)
                        {
                            var cteststagetestcount = from dr in objDataTable.Rows.Cast<DataRow>()
                                                      where ((DateTime)dr[sDateField]).Month == arrIntMonths[m]
                                                      && (string)dr["device_type"] == sValue
                                                      select dr;

                            var cstagetestpassCount = from dr in objDataTable.Rows.Cast<DataRow>()
                                                      where ((DateTime)dr[sDateField]).Month == arrIntMonths[m]
                                                      && (string)dr["device_type"] == sValue
                                                      && (bool)dr[sResultField] == true
                                                      select dr;
                            iRowCounter++;
                            if (cteststagetestcount.Count() > 0)
                            {
                                dstagetestcount_producttotal += cteststagetestcount.Count();
                                dstagetestpassCount_productpasstotal += cstagetestpassCount.Count();
                                int j = cstagetestpassCount.Count() * 100 / cteststagetestcount.Count();
                                excell_app.addData(iRowCounter, iColumnCounter, j.ToString(), "", "", "", tableResultDataForeColor);
                            }
                        }
                        double dTotalPercentage = dstagetestpassCount_productpasstotal * 100 / dstagetestcount_producttotal;

                        iRowCounter = 25 + arrIntMonths.Length + 1;
                        // A product with no tests shows "100" here, where the PCB handler shows 0.
                        if (double.IsNaN(dTotalPercentage))
                            excell_app.addData(iRowCounter, iColumnCounter++, "100", "", "", JobCardConstants.strDoubleFormate, tableDataForeColor);
                        else
                            excell_app.addData(iRowCounter, iColumnCounter++, dTotalPercentage.ToString(), "", "", JobCardConstants.strDoubleFormate, tableDataForeColor);
                        iRowCounter++;
                        iColumnCounter++;
                    }

                    iColumnCounter = defaultColumn;
                    iRowCounter = 26;

                    for (int index = 0; index < arrStrMonths.Length; index++)
                    {
                        // Month labels here use the horizontal header colour.
                        excell_app.addData(iRowCounter++, iColumnCounter, arrStrMonths[index], "", "", "", tableHorizontalHeaderForeColor);
                    }

                    // PCB defect rows, used by all the defect helpers and then by the raw sheet.
                    DataTable objDefectTable = objJobcardTestRecordADO.GetJobCardDefectRecords(startDateTime, endDateTime);
                    GenerateProductWiseReport(objDataTable, objDefectTable, sDateField, sResultField);
                    GenerateDefectWiseReport(objDefectTable, sDateField);
                    GenerateDefectProductWiseReport(objDefectTable, sDateField);
                    GenerateDefectCategoryWiseReport(objDefectTable, sDateField);
                    GenerateDefectCategoryProductWiseReport(objDefectTable, sDateField);
                    GenerateDefectInjectionStageWiseReport(objDefectTable, sDateField);
                    GenerateDefectInjectionStageProductWiseReport(objDefectTable, sDateField);
                    GenerateCommonTable(sPath, objDataTable, objDefectTable, excell_app, sTestType, sResultField, sDateField);
                    // Closing saves the PCB workbook before the next stage starts.
                    excell_app.closeApp(sPath, sTestType);

                    #endregion

                    #region calibration
                    // sTestTypeLongName keeps "PCB". The later stages write no title, so nothing
                    // reads it again.
                    sDateField = "calibration_start_time";
                    sResultField = "calibration_result";
                    sTestType = "CalibrationTest";
                    // Each test stage gets a fresh ExcelDoc. The previous workbook has already
                    // been closed and saved.
                    excell_app = new ExcelDoc();
                    // Opens the next workbook in the same folder, named by the new sTestType.
                    excell_app.openApp(sPath, sTestType);
                    setDefaultParameters();
                    // Calibration records are held in their own variable, so the PCB tables stay
                    // untouched.
                    DataTable objDataTableCalibartion = objCalibrationTestRecordADO.GetCalibrationRecordForMonthAndYear(startDateTime, endDateTime);              
                    excell_app.addData(dateHeaderRow, dateHeaderRow, "Date :", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(dateHeaderRow, dateHeaderRow + 1, System.DateTime.Now.ToString(Constants.DATE_AND_TIME_FORMAT), "", "", strExcelDateFormat, headerForeColor);

                    excell_app.addData(reportTargetX, reportTargetY, "Target : " + JobCardConstants.Target + "%", "", "", "", tableHorizontalHeaderForeColor);
                    iRowCounter = 6;
                    iColumnCounter = defaultColumn;
                    // These reports write no overall title or section header. The FPY table still
                    // starts at row 7.
                    iRowCounter++;
                    // The table header goes on row 7, as GenerateFpyAllProduct expects.
                    GenerateFpyAllProduct(objDataTableCalibartion, iRowCounter, sDateField, sResultField);

                    iRowCounter = 23;
                    iColumnCounter = defaultColumn;
                    excell_app.addData(iRowCounter, iColumnCounter++, "FPY% by LM PCB/Product", "", "", "", tableMainHeaderForeColor);
                    iRowCounter++;

                    iColumnCounter = 2;
                    excell_app.addData(iRowCounter, iColumnCounter++, "Months (" + startYear.ToString() + " - " + (startYear + 1).ToString() + ")", "", "", "", tableHorizontalHeaderForeColor);

                    // arrEnumProducts from the PCB section is reused, since all stages report the
                    // same product list.
                    iEnumProductsRow = iRowCounter;
                    cProducts = iEnumProductsRow + 1;
                    // Same product loop as the calibration handler, over the calibration table.
                    for (int iIndex = 0; iIndex < arrEnumProducts.Length; iIndex++)
                    {
                        string sValue = CommonFunctions.GetEnumDescription((Enum)arrEnumProducts.GetValue(iIndex));
                        excell_app.addData(iEnumProductsRow, iColumnCounter, sValue, "", "", "", tableHorizontalHeaderForeColor);
                        excell_app.addData(cProducts, iColumnCounter, arrEnumProducts.GetValue(iIndex).ToString(), "", "", "", tableHorizontalHeaderForeColor);
                        iRowCounter = 25;
                        double dstagetestcount_producttotal = 0;
                        double dstagetestpassCount_productpasstotal = 0;

                        for (int m = 0; m < arrIntMonths.Length; m++)
                        {
                            var cteststagetestcount = from dr in objDataTableCalibartion.Rows.Cast<DataRow>()
                                                      where ((DateTime)dr[sDateField]).Month == arrIntMonths[m]
                                                      && (string)dr["device_type"] == sValue
                                                      select dr;

                            var cstagetestpassCount = from dr in objDataTableCalibartion.Rows.Cast<DataRow>()
                                                      where ((DateTime)dr[sDateField]).Month == arrIntMonths[m]
                                                      && (string)dr["device_type"] == sValue
                                                      && (bool)dr[sResultField] == true
                                                      select dr;
                            iRowCounter++;
                            if (cteststagetestcount.Count() > 0)
                            {
                                dstagetestcount_producttotal += cteststagetestcount.Count();
                                dstagetestpassCount_productpasstotal += cstagetestpassCount.Count();
                                int j = cstagetestpassCount.Count() * 100 / cteststagetestcount.Count();
                                excell_app.addData(iRowCounter, iColumnCounter, j.ToString(), "", "", "", tableResultDataForeColor);
                            }
                        }
                        // A product with no calibration tests gives NaN here, which is written as
                        // "100".
                        double dTotalPercentage = dstagetestpassCount_productpasstotal * 100 / dstagetestcount_producttotal;

                        iRowCounter = 25 + arrIntMonths.Length + 1;
                        if (double.IsNaN(dTotalPercentage))
                            excell_app.addData(iRowCounter, iColumnCounter++, "100", "", "", JobCardConstants.strDoubleFormate, tableDataForeColor);
                        else
                            excell_app.addData(iRowCounter, iColumnCounter++, dTotalPercentage.ToString(), "", "", JobCardConstants.strDoubleFormate, tableDataForeColor);
                        iRowCounter++;
                        iColumnCounter++;
                    }

                    iColumnCounter = defaultColumn;
                    iRowCounter = 26;

                    for (int index = 0; index < arrStrMonths.Length; index++)
                    {
                        excell_app.addData(iRowCounter++, iColumnCounter, arrStrMonths[index], "", "", "", tableVarticalHeaderForeColor);
                    }

                    // Calibration defect rows for the helpers and the raw sheet.
                    DataTable objDefectTableCalibartion = objCalibrationTestRecordADO.GetCalibrationDefectRecords(startDateTime, endDateTime);
                    GenerateProductWiseReport(objDataTableCalibartion, objDefectTableCalibartion, sDateField, sResultField);
                    GenerateDefectWiseReport(objDefectTableCalibartion, sDateField);
                    GenerateDefectProductWiseReport(objDefectTableCalibartion, sDateField);
                    GenerateDefectCategoryWiseReport(objDefectTableCalibartion, sDateField);
                    GenerateDefectCategoryProductWiseReport(objDefectTableCalibartion, sDateField);
                    GenerateDefectInjectionStageWiseReport(objDefectTableCalibartion, sDateField);
                    GenerateDefectInjectionStageProductWiseReport(objDefectTableCalibartion, sDateField);
                    GenerateCommonTable(sPath, objDataTableCalibartion, objDefectTableCalibartion, excell_app, sTestType, sResultField, sDateField);
                    // Saves the calibration workbook before the normal batch stage.
                    excell_app.closeApp(sPath, sTestType);
                    #endregion

                    #region NormalBatch report
                    // Normal batch columns and the workbook name for the third stage.
                    sDateField = "normal_batch_start_time";
                    sResultField = "normal_batch_result";
                    sTestType = "NormalBatchTest";
                    excell_app = new ExcelDoc();
                    excell_app.openApp(sPath, sTestType);

                    setDefaultParameters();

                    // Normal batch records for the whole period.
                    DataTable objDataTableNormalBatch = objNormalBatchRecordADO.GetNormalTestRecordForMonthAndYear(startDateTime, endDateTime);
                    excell_app.addData(dateHeaderRow, dateHeaderRow, "Date :", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(dateHeaderRow, dateHeaderRow + 1, System.DateTime.Now.ToString(Constants.DATE_AND_TIME_FORMAT), "", "", strExcelDateFormat, headerForeColor);

                    excell_app.addData(reportTargetX, reportTargetY, "Target : " + JobCardConstants.Target + "%", "", "", "", tableHorizontalHeaderForeColor);
                    iRowCounter = 6;
                    iColumnCounter = defaultColumn;
                    iRowCounter++;
                    // Header row 7, months from row 8, as in every stage.
                    GenerateFpyAllProduct(objDataTableNormalBatch, iRowCounter, sDateField, sResultField);

                    iRowCounter = 23;
                    iColumnCounter = defaultColumn;
                    excell_app.addData(iRowCounter, iColumnCounter++, "FPY% by LM PCB/Product", "", "", "", tableMainHeaderForeColor);
                    iRowCounter++;

                    iColumnCounter = 2;
                    excell_app.addData(iRowCounter, iColumnCounter++, "Months (" + startYear.ToString() + " - " + (startYear + 1).ToString() + ")", "", "", "", tableHorizontalHeaderForeColor);
                    iEnumProductsRow = iRowCounter;
                    cProducts = iEnumProductsRow + 1;
                    for (int iIndex = 0; iIndex < arrEnumProducts.Length; iIndex++)
                    {
                        string sValue = CommonFunctions.GetEnumDescription((Enum)arrEnumProducts.GetValue(iIndex));
                        excell_app.addData(iEnumProductsRow, iColumnCounter, sValue, "", "", "", tableHorizontalHeaderForeColor);
                        excell_app.addData(cProducts, iColumnCounter, arrEnumProducts.GetValue(iIndex).ToString(), "", "", "", tableHorizontalHeaderForeColor);
                        iRowCounter = 25;
                        double dstagetestcount_producttotal = 0;
                        double dstagetestpassCount_productpasstotal = 0;

                        for (int m = 0; m < arrIntMonths.Length; m++)
                        {
                            var cteststagetestcount = from dr in objDataTableNormalBatch.Rows.Cast<DataRow>()
                                                      where ((DateTime)dr[sDateField]).Month == arrIntMonths[m]
                                                      && (string)dr["device_type"] == sValue
                                                      select dr;

                            var cstagetestpassCount = from dr in objDataTableNormalBatch.Rows.Cast<DataRow>()
                                                      where ((DateTime)dr[sDateField]).Month == arrIntMonths[m]
                                                      && (string)dr["device_type"] == sValue
                                                      && (bool)dr[sResultField] == true
                                                      select dr;
                            iRowCounter++;
                            if (cteststagetestcount.Count() > 0)
                            {
                                dstagetestcount_producttotal += cteststagetestcount.Count();
                                dstagetestpassCount_productpasstotal += cstagetestpassCount.Count();
                                int j = cstagetestpassCount.Count() * 100 / cteststagetestcount.Count();
                                excell_app.addData(iRowCounter, iColumnCounter, j.ToString(), "", "", "", tableResultDataForeColor);
                            }
                        }
                        double dTotalPercentage = dstagetestpassCount_productpasstotal * 100 / dstagetestcount_producttotal;

                        iRowCounter = 25 + arrIntMonths.Length + 1;
                        if (double.IsNaN(dTotalPercentage))
                            excell_app.addData(iRowCounter, iColumnCounter++, "100", "", "", JobCardConstants.strDoubleFormate, tableDataForeColor);
                        else
                            excell_app.addData(iRowCounter, iColumnCounter++, dTotalPercentage.ToString(), "", "", JobCardConstants.strDoubleFormate, tableDataForeColor);
                        iRowCounter++;
                        iColumnCounter++;
                    }

                    iColumnCounter = defaultColumn;
                    iRowCounter = 26;

                    for (int index = 0; index < arrStrMonths.Length; index++)
                    {
                        excell_app.addData(iRowCounter++, iColumnCounter, arrStrMonths[index], "", "", "", tableVarticalHeaderForeColor);
                    }

                    // Normal batch defect rows for the helpers and the raw sheet.
                    DataTable objDefectTableNormalBatch = objNormalBatchRecordADO.GetNormalTestDefectRecords(startDateTime, endDateTime);
                    GenerateProductWiseReport(objDataTableNormalBatch, objDefectTableNormalBatch, sDateField, sResultField);
                    GenerateDefectWiseReport(objDefectTableNormalBatch, sDateField);
                    GenerateDefectProductWiseReport(objDefectTableNormalBatch, sDateField);
                    GenerateDefectCategoryWiseReport(objDefectTableNormalBatch, sDateField);
                    GenerateDefectCategoryProductWiseReport(objDefectTableNormalBatch, sDateField);
                    GenerateDefectInjectionStageWiseReport(objDefectTableNormalBatch, sDateField);
                    GenerateDefectInjectionStageProductWiseReport(objDefectTableNormalBatch, sDateField);
                    GenerateCommonTable(sPath, objDataTableNormalBatch, objDefectTableNormalBatch, excell_app, sTestType, sResultField, sDateField);
                    // Saves the normal batch workbook before the ramp stage.
                    excell_app.closeApp(sPath, sTestType);

                    #endregion

                    #region RampTest report
                    // Ramp columns and the workbook name for the fourth stage.
                    sDateField = "ramp_test_start_time";
                    sResultField = "ramp_test_result";
                    sTestType = "RampTest";
                    excell_app = new ExcelDoc();
                    excell_app.openApp(sPath, sTestType);
                    setDefaultParameters();

                    // Ramp records for the whole period.
                    DataTable objRampTestTable = objRampTestRecordADO.GetRampTestRecordForMonthAndYear(startDateTime, endDateTime);
                    excell_app.addData(dateHeaderRow, dateHeaderRow, "Date :", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(dateHeaderRow, dateHeaderRow + 1, System.DateTime.Now.ToString(Constants.DATE_AND_TIME_FORMAT), "", "", strExcelDateFormat, headerForeColor);

                    excell_app.addData(reportTargetX, reportTargetY, "Target : " + JobCardConstants.Target + "%", "", "", "", tableHorizontalHeaderForeColor);
                    iRowCounter = 6;
                    iColumnCounter = defaultColumn;
                    iRowCounter++;
                    // Header row 7, months from row 8.
                    GenerateFpyAllProduct(objRampTestTable, iRowCounter, sDateField, sResultField);

                    iRowCounter = 23;
                    iColumnCounter = defaultColumn;
                    excell_app.addData(iRowCounter, iColumnCounter++, "FPY% by LM PCB/Product", "", "", "", tableMainHeaderForeColor);
                    iRowCounter++;

                    iColumnCounter = 2;
                    excell_app.addData(iRowCounter, iColumnCounter++, "Months (" + startYear.ToString() + " - " + (startYear + 1).ToString() + ")", "", "", "", tableHorizontalHeaderForeColor);
                    iEnumProductsRow = iRowCounter;
                    cProducts = iEnumProductsRow + 1;
                    for (int iIndex = 0; iIndex < arrEnumProducts.Length; iIndex++)
                    {
                        string sValue = CommonFunctions.GetEnumDescription((Enum)arrEnumProducts.GetValue(iIndex));
                        excell_app.addData(iEnumProductsRow, iColumnCounter, sValue, "", "", "", tableHorizontalHeaderForeColor);
                        excell_app.addData(cProducts, iColumnCounter, arrEnumProducts.GetValue(iIndex).ToString(), "", "", "", tableHorizontalHeaderForeColor);
                        iRowCounter = 25;
                        double dstagetestcount_producttotal = 0;
                        double dstagetestpassCount_productpasstotal = 0;

                        for (int m = 0; m < arrIntMonths.Length; m++)
                        {
                            var cteststagetestcount = from dr in objRampTestTable.Rows.Cast<DataRow>()
                                                      where ((DateTime)dr[sDateField]).Month == arrIntMonths[m]
                                                      && (string)dr["device_type"] == sValue
                                                      select dr;

                            var cstagetestpassCount = from dr in objRampTestTable.Rows.Cast<DataRow>()
                                                      where ((DateTime)dr[sDateField]).Month == arrIntMonths[m]
                                                      && (string)dr["device_type"] == sValue
                                                      && (bool)dr[sResultField] == true
                                                      select dr;
                            iRowCounter++;
                            if (cteststagetestcount.Count() > 0)
                            {
                                dstagetestcount_producttotal += cteststagetestcount.Count();
                                dstagetestpassCount_productpasstotal += cstagetestpassCount.Count();
                                int j = cstagetestpassCount.Count() * 100 / cteststagetestcount.Count();
                                excell_app.addData(iRowCounter, iColumnCounter, j.ToString(), "", "", "", tableResultDataForeColor);
                            }
                        }
                        double dTotalPercentage = dstagetestpassCount_productpasstotal * 100 / dstagetestcount_producttotal;
                        iRowCounter = 25 + arrIntMonths.Length + 1;
                        if (double.IsNaN(dTotalPercentage))
                            excell_app.addData(iRowCounter, iColumnCounter++, "100", "", "", JobCardConstants.strDoubleFormate, tableDataForeColor);
                        else
                            excell_app.addData(iRowCounter, iColumnCounter++, dTotalPercentage.ToString(), "", "", JobCardConstants.strDoubleFormate, tableDataForeColor);
                        iRowCounter++;
                        iColumnCounter++;
                    }

                    iColumnCounter = defaultColumn;
                    iRowCounter = 26;

                    for (int index = 0; index < arrStrMonths.Length; index++)
                    {
                        excell_app.addData(iRowCounter++, iColumnCounter, arrStrMonths[index], "", "", "", tableVarticalHeaderForeColor);
                    }

                    // Ramp defect rows, replaced by the skipped records once the injection-stage
                    // blocks are written.
                    DataTable objRampDefectTable = objRampTestRecordADO.GetRampTestDefectRecords(startDateTime, endDateTime);
                    GenerateProductWiseReport(objRampTestTable, objRampDefectTable, sDateField, sResultField);
                    GenerateDefectWiseReport(objRampDefectTable, sDateField);
                    GenerateDefectProductWiseReport(objRampDefectTable, sDateField);
                    GenerateDefectCategoryWiseReport(objRampDefectTable, sDateField);
                    GenerateDefectCategoryProductWiseReport(objRampDefectTable, sDateField);
                    GenerateDefectInjectionStageWiseReport(objRampDefectTable, sDateField);
                    // Declared here and assigned again in the seven-day section.
                    int lastrowvalue = GenerateDefectInjectionStageProductWiseReport(objRampDefectTable, sDateField);
                    // From here on objRampDefectTable holds the skipped-device records, and those
                    // are written to the raw sheet.
                    objRampDefectTable = objRampTestRecordADO.GetRampTestSkipedRecords(startDateTime, endDateTime);
                    // The ramp skipped list goes two rows below the last injection-stage block.
                    GenerateSkipedRecords(lastrowvalue, objRampDefectTable);
                    GenerateCommonTable(sPath, objRampTestTable, objRampDefectTable, excell_app, sTestType, sResultField, sDateField);
                    excell_app.closeApp(sPath, sTestType);

                    #endregion

                    #region 7dayTest report
                    // Seven-day columns and the workbook name for the last stage.
                    sDateField = "day7_test_start_time";
                    sResultField = "day7_result";
                    sTestType = "Day7Test";
                    excell_app = new ExcelDoc();
                    excell_app.openApp(sPath, sTestType);
                    setDefaultParameters();
                    // Seven-day records for the whole period.
                    DataTable day7TestTable = obj_7dayTestRecordADO.Get7dayTestRecordForMonthAndYear(startDateTime, endDateTime);              
                    excell_app.addData(dateHeaderRow, dateHeaderRow, "Date :", "", "", "", tableHorizontalHeaderForeColor);
                    excell_app.addData(dateHeaderRow, dateHeaderRow + 1, System.DateTime.Now.ToString(Constants.DATE_AND_TIME_FORMAT), "", "", strExcelDateFormat, headerForeColor);

                    excell_app.addData(reportTargetX, reportTargetY, "Target : " + JobCardConstants.Target + "%", "", "", "", tableHorizontalHeaderForeColor);
                    iRowCounter = 6;
                    iColumnCounter = defaultColumn;
                    iRowCounter++;
                    // Header row 7, months from row 8.
                    GenerateFpyAllProduct(day7TestTable, iRowCounter, sDateField, sResultField);

                    iRowCounter = 23;
                    iColumnCounter = defaultColumn;
                    excell_app.addData(iRowCounter, iColumnCounter++, "FPY% by LM PCB/Product", "", "", "", tableMainHeaderForeColor);
                    iRowCounter++;

                    iColumnCounter = 2;
                    excell_app.addData(iRowCounter, iColumnCounter++, "Months (" + startYear.ToString() + " - " + (startYear + 1).ToString() + ")", "", "", "", tableHorizontalHeaderForeColor);
                    iEnumProductsRow = iRowCounter;
                    cProducts = iEnumProductsRow + 1;
                    for (int iIndex = 0; iIndex < arrEnumProducts.Length; iIndex++)
                    {
                        string sValue = CommonFunctions.GetEnumDescription((Enum)arrEnumProducts.GetValue(iIndex));
                        excell_app.addData(iEnumProductsRow, iColumnCounter, sValue, "", "", "", tableHorizontalHeaderForeColor);
                        excell_app.addData(cProducts, iColumnCounter, arrEnumProducts.GetValue(iIndex).ToString(), "", "", "", tableHorizontalHeaderForeColor);
                        iRowCounter = 25;
                        double dstagetestcount_producttotal = 0;
                        double dstagetestpassCount_productpasstotal = 0;

                        for (int m = 0; m < arrIntMonths.Length; m++)
                        {
                            var cteststagetestcount = from dr in day7TestTable.Rows.Cast<DataRow>()
                                                      where ((DateTime)dr[sDateField]).Month == arrIntMonths[m]
                                                      && (string)dr["device_type"] == sValue
                                                      select dr;

                            var cstagetestpassCount = from dr in day7TestTable.Rows.Cast<DataRow>()
                                                      where ((DateTime)dr[sDateField]).Month == arrIntMonths[m]
                                                      && (string)dr["device_type"] == sValue
                                                      && (bool)dr[sResultField] == true
                                                      select dr;
                            iRowCounter++;
                            if (cteststagetestcount.Count() > 0)
                            {
                                dstagetestcount_producttotal += cteststagetestcount.Count();
                                dstagetestpassCount_productpasstotal += cstagetestpassCount.Count();
                                int j = cstagetestpassCount.Count() * 100 / cteststagetestcount.Count();
                                excell_app.addData(iRowCounter, iColumnCounter, j.ToString(), "", "", "", tableResultDataForeColor);
                            }
                        }
                        double dTotalPercentage = dstagetestpassCount_productpasstotal * 100 / dstagetestcount_producttotal;
                        iRowCounter = 25 + arrIntMonths.Length + 1;
                        if (double.IsNaN(dTotalPercentage))
                            excell_app.addData(iRowCounter, iColumnCounter++, "100", "", "", JobCardConstants.strDoubleFormate, tableDataForeColor);
                        else
                            excell_app.addData(iRowCounter, iColumnCounter++, dTotalPercentage.ToString(), "", "", JobCardConstants.strDoubleFormate, tableDataForeColor);
                        iRowCounter++;
                        iColumnCounter++;
                    }

                    iColumnCounter = defaultColumn;
                    iRowCounter = 26;

                    for (int index = 0; index < arrStrMonths.Length; index++)
                    {
                        excell_app.addData(iRowCounter++, iColumnCounter, arrStrMonths[index], "", "", "", tableVarticalHeaderForeColor);
                    }

                    // Seven-day defect rows, replaced by the skipped records after the last block.
                    DataTable day7DefectTable = obj_7dayTestRecordADO.Get7dayTestDefectRecords(startDateTime, endDateTime);
                    GenerateProductWiseReport(day7TestTable, day7DefectTable, sDateField, sResultField);
                    GenerateDefectWiseReport(day7DefectTable, sDateField);
                    GenerateDefectProductWiseReport(day7DefectTable, sDateField);
                    GenerateDefectCategoryWiseReport(day7DefectTable, sDateField);
                    GenerateDefectCategoryProductWiseReport(day7DefectTable, sDateField);
                    GenerateDefectInjectionStageWiseReport(day7DefectTable, sDateField);
                    // lastrowvalue is reused from the ramp section and overwritten here with the
                    // seven-day report's last row.
                    lastrowvalue = GenerateDefectInjectionStageProductWiseReport(day7DefectTable, sDateField);
                    // From here on day7DefectTable holds the skipped-device records, and those are
                    // written to the raw sheet.
                    day7DefectTable = obj_7dayTestRecordADO.Get7dayTestSkipedRecords(startDateTime, endDateTime);
                    // The seven-day skipped list goes two rows below the last injection-stage
                    // block.
                    GenerateSkipedRecords(lastrowvalue, day7DefectTable);
                    GenerateCommonTable(sPath, day7TestTable, day7DefectTable, excell_app, sTestType, sResultField, sDateField);
                    // The cursor is reset before the last workbook closes.
                    this.Cursor = Cursors.Default;
                    excell_app.closeApp(sPath, sTestType);

                #endregion

                    // One message covers all five workbooks and names their shared folder.
                    MessageBox.Show("Report generated successfully.\nLocation = " + sPath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error during report generation.");
                }
                // Re-enabled after success or failure. A failure part-way leaves earlier workbooks
                // saved and the later ones not produced.
                this.Enabled = true;
            }
            #endregion Event Handlers
        }
    }
