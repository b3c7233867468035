/*
 * Writes an HTML report of one recorded batch to a caller-supplied StreamWriter. Callers construct
 * it, then set the writer, texts, flags and tables through the setters before calling print. print
 * writes the device, batch, alarm and observation sections first, then the data table split across
 * page-break DIVs, then an optional chart page. Page breaks rely on the style rule in the header
 * that starts every DIV.page on a new printed page. Each printPageFooter call closes one page,
 * advances the shared page counter and sets lineNumber to the page limit, and the data-table loop
 * depends on that.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;

using ZedGraph;

using LMView;
using GtekUtility;

namespace LMView
{
    public class LittleMasterReport
    {
        private LittleMasterMain littleMasterMain;
        private LittleMasterFileData littleMasterFileData;
        private LittleMasterDataTable littleMasterTableModel;

        /// <summary>
        /// Row budget per data page and divisor for totalPages; the data loop stops a page when
        /// lineNumber reaches this value, so each page holds 30 data rows.
        /// </summary>
        private const int maxEntriesPerPage = 31;
        /// <summary>
        /// Filled by setLittleMasterTable and only shown in the "Page x of y" footer text.
        /// </summary>
        private int totalPages;
        /// <summary>
        /// Shared with printPageFooter, which sets it to maxEntriesPerPage; printReportDetails
        /// resets it to 0 to start each new page.
        /// </summary>
        private int lineNumber;
        /// <summary>
        /// Incremented before printing in each printPageFooter call, so the first footer shows page
        /// 1.
        /// </summary>
        private int pageNumber;
        private StreamWriter printWriter;
        private string reportTitle;
        private string summary;
        private string calibrationCertificateNumber;
        private DateTime calibrationDueDate;
        private string calibratedBy;
        private string companyName;
        private Boolean isMkt;

        private DataTable littleMasterTable;
        private DataTable minMaxTable;
        private double activationEnergy;
        private double mktC;
        private double mktF;
        private double mktK;
        private String chartPath;
        private bool importGraph;

        public LittleMasterReport(LMView lmView)
        {
            this.littleMasterMain = lmView.littleMasterMain;
            this.littleMasterFileData = lmView.getLittleMasterFileData();
            this.littleMasterTableModel = lmView.getLittleMasterTableModel();
        }

        /// <summary>
        /// setPrintWriter and setSummary must be called first: printWriter is dereferenced at once
        /// and summary.Equals needs a non-null summary. print writes the pages in this order, so
        /// page numbers follow it.
        /// </summary>
        public void print()
        {
            // Every WriteLine goes to the stream straight away, so output written before a failure
            // is already in the file.
            printWriter.AutoFlush = true;
            printReportHeader();
            printReportDetails();

            if(importGraph)
                printChart();

            printReportFooter();
        }

        /// <summary>
        /// Writes the HTML head and title block, then two numbered pages: device, batch and alarm
        /// details on the first, observation statistics, MKT and conclusion on the second. An
        /// IOException writes its message to the console and the remaining sections of this method
        /// are skipped.
        /// </summary>
        private void printReportHeader()
        {
            printWriter.WriteLine("<html>");
            printWriter.WriteLine("<head>");
            printWriter.WriteLine("<title>" + reportTitle + "</title>");
            printWriter.WriteLine("<style> DIV.page { page-break-before: always } </STYLE>");
            printWriter.WriteLine("</head>");
            printWriter.WriteLine("<body>");
            printWriter.WriteLine("<center><h1>" + companyName + "</h1></center>");
            printWriter.WriteLine("<h2>" + reportTitle + "</h2>");
            // An empty summary leaves out the preformatted block; a null summary throws here.
            if (!summary.Equals(""))
            {
                printWriter.WriteLine("<h3><pre>" + summary + "</pre></h3>");
            }


            string productCode = null;
            string serialNumber = null;
            string versionNumber = null;

            try
            {
                printWriter.WriteLine("<h2>Device Information</h2>");
                printWriter.WriteLine("<table border = 1>");
                printWriter.WriteLine("<tr>");
                printWriter.WriteLine("<td>Product Code</td>");
                productCode = littleMasterFileData.getProductCode();
                printWriter.WriteLine("<td>" + productCode + "</td>");
                printWriter.WriteLine("</tr>");
                printWriter.WriteLine("<tr>");
                printWriter.WriteLine("<td>Serial Number</td>");
                serialNumber = littleMasterFileData.getSerialNumber();
                printWriter.WriteLine("<td>" + serialNumber + "</td>");
                printWriter.WriteLine("</tr>");
                printWriter.WriteLine("<tr>");
                printWriter.WriteLine("<td>Version</td>");
                versionNumber = littleMasterFileData.getVersionNumber();
                printWriter.WriteLine("<td>" + versionNumber + "</td>");
                printWriter.WriteLine("</tr>");
                // The three calibration rows appear only when a certificate number was set; the
                // due date and name are printed even if they were never set.
                if (calibrationCertificateNumber != null)
                {
                    printWriter.WriteLine("<tr>");
                    printWriter.WriteLine("<td>Calibration Certificate Number</td>");
                    printWriter.WriteLine("<td>" + calibrationCertificateNumber + "</td>");
                    printWriter.WriteLine("</tr>");
                    printWriter.WriteLine("<tr>");
                    printWriter.WriteLine("<td>Calibration Due On</td>");
                    printWriter.WriteLine("<td>" + calibrationDueDate.ToString(Constants.DATE_FORMAT) + "</td>");
                    printWriter.WriteLine("</tr>");
                    printWriter.WriteLine("<tr>");
                    printWriter.WriteLine("<td>Calibrated By</td>");
                    printWriter.WriteLine("<td>" + calibratedBy + "</td>");
                    printWriter.WriteLine("</tr>");



                }

                printWriter.WriteLine("</table>");
                printWriter.Flush();


                printWriter.WriteLine("<h2>Batch Parameters</h2>");

                printWriter.WriteLine("<table border = 1>");
                printWriter.WriteLine("<tr>");
                printWriter.WriteLine("<td>Batch Name : </td>");
                String batchName = littleMasterFileData.getBatchName();
                printWriter.WriteLine("<td>" + batchName + "</td>");
                printWriter.WriteLine("</tr>");

                printWriter.WriteLine("<tr>");
                printWriter.WriteLine("<td>Operator Name : </td>");
                String operatorName = littleMasterFileData.getOperatorName();
                printWriter.WriteLine("<td>" + operatorName + "</td>");
                printWriter.WriteLine("</tr>");
                printWriter.WriteLine("<tr>");
                printWriter.WriteLine("<td>Start Time: </td>");
                String start = littleMasterFileData.getsStartTime();

                printWriter.WriteLine("<td>" + start + "</td>");

                printWriter.WriteLine("</tr>");
                printWriter.WriteLine("<tr>");
                printWriter.WriteLine("<td>Stop Time: </td>");
                String stop = littleMasterFileData.getsStopTime();
                printWriter.WriteLine("<td>" + stop + "</td>");
                printWriter.WriteLine("</tr>");
                printWriter.WriteLine("<tr>");
                printWriter.WriteLine("<td>Store Interval: </td>");


                String interval;
                // Treats the stored interval as seconds: times 1000 times 10000 gives ticks at
                // 10,000,000 per second. For example, 90 gives 900,000,000 ticks, a DateTime of
                // 00:01:30 after DateTime.MinValue, which INTERVAL_FORMAT then formats.
                Int64 intervalTicks = littleMasterFileData.getInterval() * 1000L * 10000L;
                Console.Write("Interval In the Report Dialog = " + intervalTicks);
                DateTime timeInterval = new DateTime(intervalTicks);
                Console.Write("Interval In the Report Dialog = " + timeInterval.ToString(Constants.INTERVAL_FORMAT));
                interval = timeInterval.ToString(Constants.INTERVAL_FORMAT);
                
                printWriter.WriteLine("<td>" + interval + "</td>");


                printWriter.WriteLine("</tr>");



                printWriter.WriteLine("</table>");
                printWriter.Flush();






                printWriter.WriteLine("<h2>Alarm Set Points</h2>");

                printWriter.WriteLine("<table border = 1>");
                printWriter.WriteLine("<tr>");
                printWriter.WriteLine("<td>Parameter</td>");
                printWriter.WriteLine("<td>Alarm High</td>");
                printWriter.WriteLine("<td>Alarm Low</td>");
                printWriter.WriteLine("<td>Unit</td>");
                printWriter.WriteLine("</tr>");
                printWriter.WriteLine("<tr>");
                printWriter.WriteLine("<td>Temperature</td>");
                double alarmHighTemperature = littleMasterFileData.getAlarmTempHigh();
                printWriter.WriteLine("<td>" + alarmHighTemperature + "</td>");
                double alarmLowTemperature = littleMasterFileData.getAlarmTempLow();
                printWriter.WriteLine("<td>" + alarmLowTemperature + "</td>");
                char unit = littleMasterFileData.getUnit();
                printWriter.WriteLine("<td>" + unit + "</td>");
                printWriter.WriteLine("</tr>");

                // A humidity row is added only for sensor codes 'R' and 'B'; any other code gives
                // a temperature-only table.
                char supportedSensors = littleMasterFileData.getSupportedSensors();
                if (supportedSensors == 'R' || supportedSensors == 'B')
                {
                    printWriter.WriteLine("<tr>");
                    printWriter.WriteLine("<td>Humidity</td>");
                    double alarmHighHumidity = littleMasterFileData.getAlarmHumHigh();
                    printWriter.WriteLine("<td>" + alarmHighHumidity + "</td>");
                    double alarmLowHumidity = littleMasterFileData.getAlarmHumLow();
                    printWriter.WriteLine("<td>" + alarmLowHumidity + "</td>");
                    printWriter.WriteLine("<td>%RH</td>");
                    printWriter.WriteLine("</tr>");
                }


                printWriter.WriteLine("</table>");
                printWriter.Flush();

                // The footer ends the first page and the header opens the DIV for the observations
                // page, so the statistics always start on a new sheet.
                printPageFooter();

                printPageHeader();

                int columnCount = littleMasterTableModel.Columns.Count;
                int rowHeaderCount = 0;

                // The last column's name decides how many header rows there are: a name "A\nB\nC"
                // gives three rows.
                rowHeaderCount = littleMasterTableModel.Columns[columnCount-1].ColumnName.Split('\n').Length;

                printWriter.WriteLine("<h2>Observations</h2>");
                printWriter.WriteLine("<table border = 1>");

                for (int i = 0; i < rowHeaderCount; i++)
                {
                    printWriter.WriteLine("<tr>");
                    if (i == 0)
                        printWriter.WriteLine("<td>Parameter</td>");
                    else
                        printWriter.WriteLine("<td></td>");
                    for (int j = 1; j < columnCount; j++)
                    {
                        String title = "";
                        String[] titleArray = littleMasterTableModel.Columns[j].ColumnName.Split('\n');

                        // Column names with fewer lines than rowHeaderCount get blank cells, so
                        // every header row has the same cell count.
                        if (titleArray.Length > i)
                            title = titleArray[i];

                        printWriter.WriteLine("<td>" + title + "</td>");
                    }

                    printWriter.WriteLine("</tr>");
                }



                // Exactly six rows of minMaxTable are read, labelled by getRowHeader, so the table
                // must have at least six rows; column 0 is skipped, like the first model column in
                // the title rows above.
                for (int i = 0; i < 6; i++)
                {
                    printWriter.WriteLine("<tr>");

                    printWriter.WriteLine("<td>" + getRowHeader(i) + "</td>");


                    for (int j = 1; j < minMaxTable.Columns.Count; j++)
                    {
                        printWriter.WriteLine("<td>" + minMaxTable.Rows[i][j] + "</td>");
                    }
                    printWriter.WriteLine("</tr>");
                }
                
 printWriter.WriteLine("</table>");
                printWriter.Flush();
                // The MKT block prints the values last stored by setActivationEnergy and setMkt.
                if (isMkt)
                {
                    printWriter.WriteLine("<h2>Mean Kinetic Temperature</h2>");
                    printWriter.WriteLine("<body>Activation Energy: </body>");
                    printWriter.WriteLine("&nbsp&nbsp&nbsp&nbsp");
                    printWriter.WriteLine("<body><font color=red><b>" + activationEnergy + "</b></font></body>");
                    printWriter.WriteLine("&nbsp&nbsp&nbsp&nbsp");
                    printWriter.WriteLine("<body>KCal/mol</body><p><p>");

                    printWriter.WriteLine("<body>MKT : </body>");
                    printWriter.WriteLine("&nbsp&nbsp&nbsp&nbsp");
                    printWriter.WriteLine("<body><font color=red><b>" + mktC + "</b></font></body>");
                    printWriter.WriteLine("&nbsp&nbsp&nbsp&nbsp");
                    printWriter.WriteLine("<body>Deg C</body><p><p>");

                    printWriter.WriteLine("<body>MKT : </body>");
                    printWriter.WriteLine("&nbsp&nbsp&nbsp&nbsp");
                    printWriter.WriteLine("<body><font color=red><b>" + mktF + "</b></font></body>");
                    printWriter.WriteLine("&nbsp&nbsp&nbsp&nbsp");
                    printWriter.WriteLine("<body>Deg F</body><p><p>");

                    printWriter.WriteLine("<body>MKT : </body>");
                    printWriter.WriteLine("&nbsp&nbsp&nbsp&nbsp");
                    printWriter.WriteLine("<body><font color=red><b>" + mktK + "</b></font></body>");
                    printWriter.WriteLine("&nbsp&nbsp&nbsp&nbsp");
                    printWriter.WriteLine("<body>Deg K</body><p><p>");
                }

                printWriter.WriteLine("<h2>Conclusion : </h2>");
                // Blank lines leave room for a handwritten conclusion before the page footer.
                printWriter.WriteLine("</br></br></br></br></br>"); 
                printWriter.WriteLine("</br></br></br></br></br>"); 
                printWriter.WriteLine("</br></br></br></br></br>"); 
                printWriter.WriteLine("</table>");
                printWriter.Flush();

                printPageFooter();
            }
            catch (IOException e)
            {
                Console.Write(e.Message);
            }
        }

        /// <summary>
        /// Prints the data table at 30 rows per page, repeating the table header on each page. With
        /// 65 rows the pages hold rows 0–29, 30–59 and 60–64. An empty table still produces one
        /// page with only the header.
        /// </summary>
        private void printReportDetails()
        {
            printPageHeader();
            printWriter.WriteLine("<h2>Data Table</h2>");
            printTableHeader();

            int columnCount = littleMasterTable.Columns.Count;
            int rowCount = littleMasterTable.Rows.Count;

            int i = -1;
            lineNumber = 0;
            while (lineNumber < maxEntriesPerPage)
            {
                // The single & evaluates both sides every time, so i and lineNumber both advance
                // even on the failing test; when the page fills, i already points at the next
                // unprinted row.
                while (++i < rowCount & ++lineNumber < maxEntriesPerPage)
                {
                    printWriter.WriteLine("<tr>");
                    for (int j = 1; j < columnCount; j++)
                    {
                        printWriter.WriteLine("<td align=\"right\">" + littleMasterTable.Rows[i][j] + "</td>");
                    }
                    printWriter.WriteLine("</tr>");
                }
                printWriter.WriteLine("</table>");
                printPageFooter();

                // Rows remain: i is stepped back so the pre-increment revisits the unprinted row,
                // and lineNumber, which the footer set to 31, is reset to 0 to keep the outer loop
                // running. Otherwise lineNumber stays at 31 and the loop ends.
                if (i < rowCount)
                {
                    i--;
                    printPageHeader();
                    printTableHeader();
                    lineNumber = 0;
                }
            }
        }

        /// <summary>
        /// Renders the graph at a fixed 640 by 460 and saves it as PNG to chartPath before writing
        /// the page that refers to it.
        /// </summary>
        private void printChart()
        {
            try
            {
                LMGraph lmGraph = new LMGraph(littleMasterMain, littleMasterTableModel);
                lmGraph.chartLoad();
                ZedGraphControl chart = lmGraph.getChart();

                chart.Width = 640;
                chart.Height = 460;

                Image image = chart.GetImage();
                image.Save(chartPath, System.Drawing.Imaging.ImageFormat.Png);
            }
            catch
            {
                // Any failure while building or saving the chart leaves out the whole graph page,
                // so no footer is written and the page counter does not advance.
                return;
            }
            printPageHeader();
            printWriter.WriteLine("<h2>Data Graph</h2>");
            // The image source is a relative path made of the file name only, so the HTML shows
            // the chart only when the PNG sits in the same folder as the report.
            printWriter.WriteLine("<img src=\".\\" + Path.GetFileName(chartPath) + "\" alt=\"Chart\" />");
            printPageFooter();
        }

        private void printPageHeader()
        {
            printWriter.WriteLine("<DIV class=page>");
        }

        /// <summary>
        /// Writes the sign-off table, the page counter and the company line, then closes the DIV
        /// opened by printPageHeader.
        /// </summary>
        private void printPageFooter()
        {
            printWriter.WriteLine("<p></p>");
            printWriter.WriteLine("<br></br>");
            printWriter.WriteLine("<p></p>");
            printWriter.WriteLine("<table border=0 width=100% cellspacing=0 cellpadding=0>");
            printWriter.WriteLine("<tr>");
            printWriter.WriteLine("<td width=75%> <font face=Verdana size=3><b>Reviewed By</b></font></td>"); 
            printWriter.WriteLine("<td width=25%> <p align=left><font face=Verdana size=3><b>Approved By</b></font></td></tr>");
            printWriter.WriteLine("<tr>");      
            printWriter.WriteLine("<td width=75%> <font face=Verdana size=3><b>Date</b></font></td>");
            printWriter.WriteLine("<td width=25%> <p align=left><font face=Verdana size=3><b>Date</b></font></td></tr></table>");

            printWriter.WriteLine("<p style=margin-top: 0; margin-bottom: 0>");
            printWriter.WriteLine("<font face=Verdana size=2>Page -" + (++pageNumber) + " of " + totalPages + "</font></p>");
            printWriter.WriteLine("<hr color=#000000 size=1>");
            printWriter.WriteLine("<p style=margin-top: 0; margin-bottom: 0>");
            printWriter.WriteLine("<font face=Verdana size=2>");
            printWriter.WriteLine("<table border=0 width=100% cellspacing=0 cellpadding=0>");
            printWriter.WriteLine("<tr>");
            printWriter.WriteLine("<td width=50%> <font face=Verdana size=2>Generated by LMView Northwind Instruments</font></td>");
            printWriter.WriteLine("<td width=50%> <p align=right><font face=Verdana size=3><b>" + companyName + "</b></font></td></tr></table></DIV>");
            // Setting lineNumber to the page limit marks the page as full; printReportDetails
            // relies on this to end its outer loop after the last page.
            lineNumber = maxEntriesPerPage;
        }

        /// <summary>
        /// Opens a table and writes the multi-line column titles from the table model, starting at
        /// column 0; callers must close the table themselves.
        /// </summary>
        private void printTableHeader()
        {
            int columnCount = littleMasterTableModel.Columns.Count;
            int rowHeaderCount = 0;

            rowHeaderCount = littleMasterTableModel.Columns[columnCount - 1].ColumnName.Split('\n').Length;

            printWriter.WriteLine("<table border = 1>");

            for (int i = 0; i < rowHeaderCount; i++)
            {
                printWriter.WriteLine("<tr>");
                for (int j = 0; j < columnCount; j++)
                {
                    String title = "";
                    String[] titleArray = littleMasterTableModel.Columns[j].ColumnName.Split('\n');

                    if (titleArray.Length > i)
                        title = titleArray[i];

                    printWriter.WriteLine("<td>" + title + "</td>");
                }


                printWriter.WriteLine("</tr>");
            }



            

        }

        private void printReportFooter()
        {
        }

        /// <summary>
        /// Overwritten by printReportDetails and printPageFooter, so a value set here does not
        /// survive a call to print.
        /// </summary>
        public void setLineNumber(int lineNumber)
        {
            this.lineNumber = lineNumber;
        }

        public void setPrintWriter(StreamWriter printWriter)
        {
            this.printWriter = printWriter;
        }

        public void setReportTitle(String reportTitle)
        {
            this.reportTitle = reportTitle;
        }

        public void setSummary(String summary)
        {
            this.summary = summary;
        }

        public void setCalibrationCertificateNumber(String calibrationCertificateNumber)
        {
            this.calibrationCertificateNumber = calibrationCertificateNumber;
        }

        public void setCalibrationDueDate(DateTime calibrationDueDate)
        {
            this.calibrationDueDate = calibrationDueDate;
        }

        public void setCalibratedBy(String calibratedBy)
        {
            this.calibratedBy = calibratedBy;
        }

        public void setCompanyName(String companyName)
        {
            this.companyName = companyName;
        }

        public void setMKT(Boolean isMkt)
        {
            this.isMkt = isMkt;
        }

        public void setImportGraph(bool flag)
        {
            this.importGraph = flag;
        }

        public void setLittleMasterTable(DataTable littleMasterTable)
        {
            this.littleMasterTable = littleMasterTable;

            // Worked example: 65 rows without graph gives 66 / 31 = 2, plus 3, so 5. importGraph
            // is read here, so setImportGraph must be called before this setter for the chart page
            // to be counted.
            if(importGraph)
                totalPages = (littleMasterTable.Rows.Count + 1) / maxEntriesPerPage + 4;
            else
                totalPages = (littleMasterTable.Rows.Count + 1) / maxEntriesPerPage + 3;
        }

        public void setMinMaxTable(DataTable minMaxTable)
        {
            this.minMaxTable = minMaxTable;
        }

        public double getActivationEnergy()
        {
            return activationEnergy;
        }

        public void setActivationEnergy(double activationEnergy)
        {
            this.activationEnergy = activationEnergy;
        }
        public void setChartPath(String path)
        {
            chartPath = path;
        }

        /// <summary>
        /// The activation energy passed in is used only for the calculation and is not stored, so
        /// setActivationEnergy must be called separately for the printed value. The Celsius result
        /// is converted into the other two scales.
        /// </summary>
        public void setMkt(double activationEnergy)
        {

            LittleMasterTableGridView lmTableGridView = new LittleMasterTableGridView();
            lmTableGridView.setLittleMasterTableModel(littleMasterTableModel);
            double mktTemp = lmTableGridView.calculateMKT(activationEnergy, 1);

            mktC = mktTemp;

            // For example, 25 °C gives 25 * 1.8 + 32 = 77 °F and 25 + 273.14 = 298.14 K.
            mktF = mktTemp * 1.8 + 32d;

            mktK = mktTemp + 273.14;
        }

        /// <summary>
        /// Labels for the six statistic rows. Rows 1 and 3 are unlabelled continuation lines, and
        /// any index outside 0–5 also gives an empty label.
        /// </summary>
        public string getRowHeader(int row)
        {
            switch (row)
            {
                case 0:
                    return "Minimum";
                case 1:
                    return "";
                case 2:
                    return "Maximum";
                case 3:
                    return "";
                case 4:
                    return "Average";
                case 5:
                    return "MKT";
            }
            return "";
        }
    }
}
