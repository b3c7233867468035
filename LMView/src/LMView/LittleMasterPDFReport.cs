/*
 * Builds a PDF report of a logger's recorded data with iTextSharp. A caller creates it with the
 * output path and the main view, calls the setters for title, summary, company, calibration, MKT,
 * graph and footer options, and then calls print. print runs printReportHeader, which sets the
 * page footer, opens the document and writes the device, batch, alarm, observation, MKT and
 * tabular sections across two page breaks. It then optionally appends a rendered ZedGraph chart
 * before closing the file. The footer's page total is computed in setLittleMasterTable from the
 * row count and the graph flag, so setImportGraph must come before it, and both must come before
 * print.
 */
using System;
using System.Data;
using ZedGraph;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Resources;
using System.IO;

namespace LMView
{
    /// <summary>
    /// This is the class that generates the PDF Report for LMView data.
    /// This class user iTextSharp.dll open-source object-oriented library 
    /// for the generation of documents such as PDF files, it is a C# /
    /// .NET Framework port of the iText open-source project.
    /// </summary>
    public class LittleMasterPDFReport
    {
        /// <summary>
        /// Taken from the view at construction and handed to LMGraph when the chart is drawn.
        /// </summary>
        private LittleMasterMain littleMasterMain;
        private LittleMasterFileData littleMasterFileData;
        /// <summary>
        /// Supplies the column names for the Tabular Data headers, and the data behind the MKT
        /// value and the chart, independently of the DataTable later passed to exportToPDF.
        /// </summary>
        private LittleMasterDataTable littleMasterTableModel;
        private string reportTitle;
        /// <summary>
        /// Printed in every footer as "of N"; it stays 0 unless setLittleMasterTable runs before
        /// print.
        /// </summary>
        private int totalPages;
        /// <summary>
        /// Must be set before print because printReportHeader calls Equals on it; an empty string
        /// leaves out the summary paragraph.
        /// </summary>
        private string summary;
        /// <summary>
        /// When this is null, the certificate, due date and calibrated-by rows are all left out of
        /// the device table.
        /// </summary>
        private string calibrationCertificateNumber;
        private DateTime calibrationDueDate;
        private string calibratedBy;
        private string companyName;
        private string chartPath;
        private bool isMkt;

        /// <summary>
        /// Adds the Data Graph page at the end and one extra page to the footer total computed in
        /// setLittleMasterTable.
        /// </summary>
        private bool importGraph;
        private DataTable littleMasterTable;
        private DataTable minMaxTable;
        private double activationEnergy;
        /// <summary>
        /// These three values are filled together by setMkt and printed only when isMkt is true.
        /// </summary>
        private double mktC;
        private double mktF;
        private double mktK;
        /// <summary>
        /// When true, the footer prints the reviewer and approver names and dates; otherwise it
        /// prints bare "Reviewed By" and "Approved By" labels.
        /// </summary>
        private bool editFooter = false;
        private DateTime reviewedDate;
        private DateTime approvedDate;
        /// <summary>
        /// These start as empty strings because the filled footer reads reviewedBy.Length to size
        /// its padding.
        /// </summary>
        private string reviewedBy = "";
        private string approvedBy = "";
        private LittleMasterFile lmFile;

        /// <summary>
        /// The writer is bound to this document in the constructor, the document is opened in
        /// printReportHeader after the footer is set, and it is closed in print.
        /// </summary>
        private Document document;
        private PdfWriter pdfWriter;


        /// <summary>
        /// Creates an A4 document and ties a PdfWriter to a new file at pdfFileName, then pulls the
        /// main data, file data and table model from the view.
        /// </summary>
        public LittleMasterPDFReport(string pdfFileName, LMView lmDisp)
        {
            document = new Document(PageSize.A4);
            try
            {
                // FileMode.Create replaces any existing file; an IO failure is logged and
                // rethrown, so no report object is returned. The document is not opened here so
                // the footer can still be set.
                pdfWriter = PdfWriter.GetInstance(document, new FileStream(pdfFileName, FileMode.Create));
            }
            catch (IOException e)
            {
                Logger.Log(e.Message);
                throw;
            }
            littleMasterMain = lmDisp.littleMasterMain;
            littleMasterFileData = lmDisp.getLittleMasterFileData();
            littleMasterTableModel = lmDisp.getLittleMasterTableModel();
        }

        /// <summary>
        /// Header sections and tabular data are written first, then the optional chart. Close ends
        /// the PDF so the file is complete. Any failure is logged and rethrown to the caller.
        /// </summary>
        public void print()
        {
            try
            {
                printReportHeader();

                if (importGraph)
                    printChart();

                document.Close();
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
                throw;
            }
        }

        /// <summary>
        /// Writes everything except the chart. Page 1 holds the company name, title, summary,
        /// device table and batch table. Page 2 holds alarm set points, observations, optional MKT
        /// and the Conclusion heading. Page 3 onward holds the tabular data. This layout matches
        /// the two fixed pages added to the total in setLittleMasterTable.
        /// </summary>
        private void printReportHeader()
        {
            string prodCode = null;
            string sno = null;
            string version = null;

            // The long run of spaces pushes "Page" toward the right edge. HeaderFooter puts the
            // running page number between phrase1 and phrase2, which gives "Page n of total".
            Phrase phrase1 = new Phrase("                                                                                                     Page ",
                FontFactory.GetFont("Helvetica",
                8, Font.NORMAL));
            Phrase phrase2 = new Phrase(" of " + totalPages.ToString(),
                FontFactory.GetFont("Helvetica",
                8, Font.NORMAL));

            // Everything added to phrase2 below follows the page number in the footer.
            if(editFooter)
            {
                Phrase phrase1_sign = new Phrase("\nReviewed By  ",
                    FontFactory.GetFont("Helvetica",
                    12, Font.BOLD));
                // The pad string shrinks by two spaces per character of the name, keeping
                // "Approved By" near a fixed position. For example, a 10-character name removes 20
                // spaces from the pad.
                Phrase phrase2_sign = new Phrase(reviewedBy + "                                                                               ".Substring(reviewedBy.Length * 2),
                    FontFactory.GetFont("Helvetica",
                    12, Font.NORMAL));
                Phrase phrase3_sign = new Phrase("Approved By  ",
                    FontFactory.GetFont("Helvetica",
                    12, Font.BOLD));
                Phrase phrase4_sign = new Phrase(approvedBy,
                    FontFactory.GetFont("Helvetica",
                    12, Font.NORMAL));
                Phrase phrase5_sign = new Phrase("\nDate         ",
                    FontFactory.GetFont("Helvetica",
                    12, Font.BOLD));
                // Substring(11) removes as many spaces as the 11-character dd-MMM-yyyy text (with
                // a three-letter month) adds, so the second "Date" label lines up under "Approved
                // By".
                Phrase phrase6_sign = new Phrase(reviewedDate.ToString("dd-MMM-yyyy") + "                                                                             ".Substring(11),
                    FontFactory.GetFont("Helvetica",
                    12, Font.NORMAL));
                Phrase phrase7_sign = new Phrase("Date         ",
                    FontFactory.GetFont("Helvetica",
                    12, Font.BOLD));
                Phrase phrase8_sign = new Phrase(approvedDate.ToString("dd-MMM-yyyy") + "                                                                                       ".Substring(11),
                    FontFactory.GetFont("Helvetica",
                    12, Font.NORMAL));
                phrase2.Add(phrase1_sign);
                phrase2.Add(phrase2_sign);
                phrase2.Add(phrase3_sign);
                phrase2.Add(phrase4_sign);
                phrase2.Add(phrase5_sign);
                phrase2.Add(phrase6_sign);
                phrase2.Add(phrase7_sign);
                phrase2.Add(phrase8_sign);
            }
            else
            {
                // Without filled names, fixed spacing places the two labels apart on each line,
                // leaving room beside them.
                Phrase phrase1_sign = new Phrase("\nReviewed By                                                                                           Approved By          ",
                    FontFactory.GetFont("Helvetica",
                    12, Font.BOLD));
                Phrase phrase2_sign = new Phrase("\nDate                                                                                                         Date ",
                    FontFactory.GetFont("Helvetica",
                    12, Font.BOLD));

                phrase2.Add(phrase1_sign);
                phrase2.Add(phrase2_sign);
            }

            // This line is added last, so it sits under the signature lines on every page.
            Phrase phrase3 = new Phrase("\nGenerated by LMView G-Tek Corporation for " + companyName,
                FontFactory.GetFont("Helvetica",
                   8, Font.NORMAL));
            phrase2.Add(phrase3);

            // The footer goes on every page, "Page n of total" with the signature lines, so it is
            // set before the document opens its first page.
            document.Footer = new iTextSharp.text.HeaderFooter(phrase1, phrase2);
            document.Open();

            // The company name is centred in 22-point bold as the report's main title.
            Paragraph companyLabel = new Paragraph(companyName,
                FontFactory.GetFont("Helvetica",
                22, Font.BOLD));
            companyLabel.SetAlignment("CENTER");
            document.Add(companyLabel);

            Paragraph summaryLabel = new Paragraph(reportTitle,
                FontFactory.GetFont("Helvetica",
                16, Font.NORMAL));
            document.Add(summaryLabel);

            if (!summary.Equals(""))
            {
                Paragraph summmaryText = new Paragraph(summary,
                    FontFactory.GetFont("Helvetica",
                                         12, Font.NORMAL));
                document.Add(summmaryText);
            }

            try
            {
                //-- Device Information -- //
                Paragraph l1 = new Paragraph("Device Information",
                        FontFactory.GetFont("Helvetica",
                         14, Font.BOLD));
                document.Add(l1);

                // The table has two columns, a label and a value. Cells fill left to right, so
                // each pair of AddCell calls makes one row.
                Table devDetails = new Table(2, 5);
                devDetails.Padding = 3;

                Cell p1a = new Cell("Product Code");
                prodCode = littleMasterFileData.getProductCode();
                Cell p1b = new Cell(prodCode);

                devDetails.AddCell(p1a);
                devDetails.AddCell(p1b);

                Cell p2a = new Cell("Serial Number");
                sno = littleMasterFileData.getSerialNumber();
                Cell p2b = new Cell(sno);

                devDetails.AddCell(p2a);
                devDetails.AddCell(p2b);

                Cell p3a = new Cell("Version");
                version = littleMasterFileData.getVersionNumber();
                Cell p3b = new Cell(version);

                devDetails.AddCell(p3a);
                devDetails.AddCell(p3b);

                // The three calibration rows appear together or not at all, keyed only on the
                // certificate number.
                if (calibrationCertificateNumber != null)
                {
                    Cell p4a = new Cell("Calibration Certificate Number");
                    Cell p4b = new Cell(calibrationCertificateNumber);

                    devDetails.AddCell(p4a);
                    devDetails.AddCell(p4b);

                    Cell p5a = new Cell("Calibration Due On");
                    // calibrationDueDate defaults to DateTime.MinValue if setCalibrationDueDate
                    // was never called.
                    string dueOn = calibrationDueDate.ToString(Constants.DATE_FORMAT);
                    Cell p5b = new Cell(dueOn);

                    devDetails.AddCell(p5a);
                    devDetails.AddCell(p5b);

                    Cell p6a = new Cell("Calibrated By");
                    Cell p6b = new Cell(calibratedBy);

                    devDetails.AddCell(p6a);
                    devDetails.AddCell(p6b);

                }

                document.Add(devDetails);

                //--Batch Information-- // 
                Paragraph l2 = new Paragraph("Batch Parameters",
                        FontFactory.GetFont("Helvetica",
                         14, Font.BOLD));

                document.Add(l2);

                Table battchDetails = new Table(2, 5);
                battchDetails.Padding = 3;

                Cell p3c = new Cell("Batch Name");
                string batchName = littleMasterFileData.getBatchName();
                Cell p3d = new Cell(batchName);
                battchDetails.AddCell(p3c);
                battchDetails.AddCell(p3d);

                Cell p4c = new Cell("Operator Name");
                string oprName = littleMasterFileData.getOperatorName();
                Cell p4d = new Cell(oprName);
                battchDetails.AddCell(p4c);
                battchDetails.AddCell(p4d);

                Cell p5c = new Cell("Start Time");
                string sTime = littleMasterFileData.getsStartTime();
                Cell p5d = new Cell(sTime);
                battchDetails.AddCell(p5c);
                battchDetails.AddCell(p5d);

                Cell p6c = new Cell("Stop Time");
                string stopTime = littleMasterFileData.getsStopTime();
                Cell p6d = new Cell(stopTime);
                battchDetails.AddCell(p6c);
                battchDetails.AddCell(p6d);

                Cell p7c = new Cell("Store Interval");
                // Converts the stored interval to DateTime ticks by multiplying by 1000 and then
                // by 10000, which treats it as seconds. For example, 90 gives 900,000,000 ticks,
                // which is 90 seconds, shown as 1 minute 30 seconds.
                long sInterval = littleMasterFileData.getInterval() * 1000L * 10000L;

                Logger.Log("Interval In the Report Dialog = " + sInterval.ToString());

                // A DateTime built from ticks counts from year 1, so a time-of-day format can
                // print the interval as a duration.
                DateTime st = new DateTime(sInterval);
                string sampleInterval = st.ToString(Constants.INTERVAL_FORMAT);

                Cell p7d = new Cell(sampleInterval);
                battchDetails.AddCell(p7c);
                battchDetails.AddCell(p7d);

                document.Add(battchDetails);

                // The alarm, observation, MKT and conclusion sections start on the second page.
                document.NewPage();
                //--Alarm Set Points-- //
                Paragraph l3 = new Paragraph("Alarm Set Points",
                        FontFactory.GetFont("Helvetica",
                         14, Font.BOLD));
                document.Add(l3);

                Table alarmDetails = null;
                // 'R' and 'B' carry a humidity channel as well as temperature; 'T' is temperature
                // only. The table row count follows: a header row, a temperature row, and a
                // humidity row when present.
                char sensorType = littleMasterFileData.getSupportedSensors();

                if (sensorType == 'R' || sensorType == 'B')
                {
                    alarmDetails = new Table(4, 3);
                }
                if (sensorType == 'T')
                {
                    alarmDetails = new Table(4, 2);
                }

                // Width is a percentage here, so the table spans the full text width.
                alarmDetails.Padding = 3;
                alarmDetails.Width = 100;

                Cell parameter = new Cell("Parameter");
                Cell ah = new Cell("Alarm High");
                Cell al = new Cell("Alarm Low");
                Cell unit = new Cell("Unit");

                parameter.BackgroundColor = BaseColor.Pink;
                parameter.Border = 5;

                ah.BackgroundColor = BaseColor.Pink;
                ah.Border = 5;

                al.BackgroundColor = BaseColor.Pink;
                al.Border = 5;

                unit.BackgroundColor = BaseColor.Pink;
                unit.Border = 5;

                parameter.SetHorizontalAlignment("CENTER");
                parameter.SetVerticalAlignment("CENTER");
                ah.SetHorizontalAlignment("CENTER");
                ah.SetVerticalAlignment("CENTER");
                al.SetHorizontalAlignment("CENTER");
                al.SetVerticalAlignment("CENTER");
                unit.SetHorizontalAlignment("CENTER");
                unit.SetVerticalAlignment("CENTER");

                alarmDetails.AddCell(parameter);
                alarmDetails.AddCell(ah);
                alarmDetails.AddCell(al);
                alarmDetails.AddCell(unit);

                Cell p8c = new Cell("Temperature");
                double TemperatureHigh = littleMasterFileData.getAlarmTempHigh();
                Cell p8d = new Cell(TemperatureHigh.ToString());
                double TemperatureLow = littleMasterFileData.getAlarmTempLow();
                Cell p8e = new Cell(TemperatureLow.ToString());
                // The temperature unit comes from the file as a single character and is printed as
                // is.
                char TemperatureUnit = littleMasterFileData.getUnit();
                Cell p8f = new Cell(TemperatureUnit.ToString());

                alarmDetails.AddCell(p8c);
                alarmDetails.AddCell(p8d);
                alarmDetails.AddCell(p8e);
                alarmDetails.AddCell(p8f);

                p8c.SetHorizontalAlignment("CENTER");
                p8c.SetVerticalAlignment("CENTER");
                p8d.SetHorizontalAlignment("CENTER");
                p8d.SetVerticalAlignment("CENTER");
                p8e.SetHorizontalAlignment("CENTER");
                p8e.SetVerticalAlignment("CENTER");
                p8f.SetHorizontalAlignment("CENTER");
                p8f.SetVerticalAlignment("CENTER");

                // The humidity row is added only for the same sensor types that got a three-row
                // table above, and its unit is always %RH.
                if (sensorType == 'R' || sensorType == 'B')
                {
                    Cell humidity = new Cell("Humidity");
                    string humHigh = littleMasterFileData.getAlarmHumHigh().ToString();
                    Cell humidityHigh = new Cell(humHigh);
                    string humLow = littleMasterFileData.getAlarmHumLow().ToString();
                    Cell humidityLow = new Cell(humLow);
                    Cell humidityUnit = new Cell("%RH");

                    alarmDetails.AddCell(humidity);
                    alarmDetails.AddCell(humidityHigh);
                    alarmDetails.AddCell(humidityLow);
                    alarmDetails.AddCell(humidityUnit);

                    humidity.SetHorizontalAlignment("CENTER");
                    humidity.SetVerticalAlignment("CENTER");
                    humidityHigh.SetHorizontalAlignment("CENTER");
                    humidityHigh.SetVerticalAlignment("CENTER");
                    humidityLow.SetHorizontalAlignment("CENTER");
                    humidityLow.SetVerticalAlignment("CENTER");
                    humidityUnit.SetHorizontalAlignment("CENTER");
                    humidityUnit.SetVerticalAlignment("CENTER");

                }

                document.Add(alarmDetails);


                document.Add(new Paragraph("Observations",
                        FontFactory.GetFont("Times",
                         14, Font.BOLD)));
                // The min/max table set through setMinMaxTable is rendered with row names in its
                // first column.
                exportToPDFMinMax(minMaxTable, document);

                if (isMkt)
                {
                    document.Add(new Paragraph("Mean Kinetic Temperature",
                        FontFactory.GetFont("Helvetica", 14, Font.BOLD)));
                    // Three columns hold label, value and unit. There is one activation-energy row
                    // and three MKT rows, for Celsius, Fahrenheit and Kelvin.
                    Table mktTable = new Table(3, 2);
                    mktTable.Padding = 3;
                    mktTable.Width = 100;

                    Cell activationCell = new Cell("Activation Energy");
                    // activationEnergy is the value given to setActivationEnergy, not the argument
                    // passed to setMkt.
                    Cell energyCell = new Cell(activationEnergy.ToString());
                    Cell energyUnit = new Cell("K Cal/mol");

                    Cell mktCell = new Cell("MKT");
                    // {0:F} prints fixed-point with the culture's default of two decimals, so
                    // 25.456 shows as 25.46.
                    Cell mktCCell = new Cell(string.Format("{0:F}", mktC));
                    Cell mktCUnit = new Cell("Deg C");

                    Cell mktFCell = new Cell(string.Format("{0:F}", mktF));
                    Cell mktFUnit = new Cell("Deg F");

                    Cell mktKCell = new Cell(string.Format("{0:F}", mktK));
                    Cell mktKUnit = new Cell("Deg K");

                    mktTable.AddCell(activationCell);
                    mktTable.AddCell(energyCell);
                    mktTable.AddCell(energyUnit);

                    mktTable.AddCell(mktCell);
                    mktTable.AddCell(mktCCell);
                    mktTable.AddCell(mktCUnit);

                    // The same "MKT" label cell is added again so each unit row starts with that
                    // label.
                    mktTable.AddCell(mktCell);
                    mktTable.AddCell(mktFCell);
                    mktTable.AddCell(mktFUnit);

                    mktTable.AddCell(mktCell);
                    mktTable.AddCell(mktKCell);
                    mktTable.AddCell(mktKUnit);

                    activationCell.SetHorizontalAlignment("CENTER");
                    activationCell.SetVerticalAlignment("CENTER");
                    energyCell.SetHorizontalAlignment("CENTER");
                    energyCell.SetVerticalAlignment("CENTER");
                    energyUnit.SetHorizontalAlignment("CENTER");
                    energyUnit.SetVerticalAlignment("CENTER");

                    mktCell.SetHorizontalAlignment("CENTER");
                    mktCell.SetVerticalAlignment("CENTER");
                    mktCCell.SetHorizontalAlignment("CENTER");
                    mktCCell.SetVerticalAlignment("CENTER");
                    mktCUnit.SetHorizontalAlignment("CENTER");
                    mktCUnit.SetVerticalAlignment("CENTER");

                    mktFCell.SetHorizontalAlignment("CENTER");
                    mktFCell.SetVerticalAlignment("CENTER");
                    mktFUnit.SetHorizontalAlignment("CENTER");
                    mktFUnit.SetVerticalAlignment("CENTER");

                    mktKCell.SetHorizontalAlignment("CENTER");
                    mktKCell.SetVerticalAlignment("CENTER");
                    mktKUnit.SetHorizontalAlignment("CENTER");
                    mktKUnit.SetVerticalAlignment("CENTER");

                    document.Add(mktTable);
                }

                // Only the heading is written; no conclusion text follows it.
                document.Add(new Paragraph("Conclusion: ",
                        FontFactory.GetFont("Helvetica",
                         14, Font.BOLD)));

                // Tabular data always starts on a fresh page, which is the third page counted by
                // setLittleMasterTable.
                document.NewPage();

                document.Add(new Paragraph("Tabular Data",
                        FontFactory.GetFont("Helvetica",
                        14, Font.BOLD)));
                exportToPDF(littleMasterTable, document);
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
                throw;
            }
        }

        /// <summary>
        /// Writes a DataTable as a full-width PDF table with one column fewer than the source.
        /// Headers come from littleMasterTableModel's columns 0 to n-2, and values come from the
        /// source's columns 1 to n-1. The first source column is dropped, and the model must have
        /// at least as many columns as the table minus one.
        /// </summary>
        public void exportToPDF(DataTable table, Document doc)
        {
            Table pdfTable = null;
            Cell pdfCell = null;

            try
            {
                // A table with a single column would give zero columns here, and construction
                // fails. The failure is logged and rethrown.
                pdfTable = new Table(table.Columns.Count - 1, table.Rows.Count);
                pdfTable.Padding = 3;
                pdfTable.Width = 100;

            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
                throw;
            }

            for (int c = 0; c < table.Columns.Count - 1; c++)
            {
                pdfCell = new Cell(littleMasterTableModel.Columns[c].ColumnName);

                pdfCell.Header = true;
                pdfCell.BackgroundColor = BaseColor.Pink;
                pdfCell.Border = 5;

                pdfCell.SetHorizontalAlignment("CENTER");
                pdfCell.SetVerticalAlignment("CENTER");

                pdfTable.AddCell(pdfCell);
            }

            // EndHeaders marks the cells added so far as the header row, so it repeats at the top
            // of each page the table runs onto.
            pdfTable.EndHeaders();

            for (int r = 0; r < table.Rows.Count; r++)
            {
                // The column index starts at 1 to skip the first source column. Each row adds
                // exactly Columns.Count - 1 cells, matching the header width.
                for (int i = 1; i < table.Columns.Count; i++)
                {
                    pdfCell = new Cell(table.Rows[r][i].ToString() ?? "");

                    pdfCell.SetHorizontalAlignment("CENTER");
                    pdfTable.AddCell(pdfCell);
                }
            }
            try
            {
                doc.Add(pdfTable);
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
                throw;
            }
        }

        /// <summary>
        /// Writes the min/max table at full width with the same column count as the source. The
        /// first header reads "Parameter", and each row's first cell is replaced by a row name from
        /// LittleMasterTableGridView.getRowHeader.
        /// </summary>
        public void exportToPDFMinMax(DataTable table, Document doc)
        {
            Table pdfTable = null;
            Cell pdfCell = null;

            try
            {
                pdfTable = new Table(table.Columns.Count, table.Rows.Count);
                pdfTable.Padding = 3;
                pdfTable.Width = 100;
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
                throw;
            }
            pdfCell = new Cell("Parameter");

            pdfCell.Header = true;
            pdfCell.BackgroundColor = BaseColor.Pink;
            pdfCell.Border = 5;

            pdfCell.SetHorizontalAlignment("CENTER");
            pdfCell.SetVerticalAlignment("CENTER");

            pdfTable.AddCell(pdfCell);

            // Column 0 is the placeholder date column; the row names take its place.
            for (int c = 1; c < table.Columns.Count; c++)
            {
                pdfCell = new Cell(table.Columns[c].ColumnName);

                pdfCell.Header = true;
                pdfCell.BackgroundColor = BaseColor.Pink;
                pdfCell.Border = 5;

                pdfCell.SetHorizontalAlignment("CENTER");
                pdfCell.SetVerticalAlignment("CENTER");

                pdfTable.AddCell(pdfCell);
            }

            pdfTable.EndHeaders();

            for (int r = 0; r < table.Rows.Count; r++)
            {
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    // For column 0, the row name is taken by row index r, so row order must match
                    // the order of getRowHeader's names.
                    pdfCell = new Cell(c == 0 ? new LittleMasterTableGridView().getRowHeader(r) : table.Rows[r][c].ToString() ?? "");

                    pdfCell.SetHorizontalAlignment("CENTER");
                    pdfTable.AddCell(pdfCell);
                }
            }
            try
            {
                doc.Add(pdfTable);
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
                throw;
            }
        }

        /// <summary>
        /// Renders the recorded data with LMGraph at 500 by 400 pixels and adds it as an image on a
        /// new "Data Graph" page.
        /// </summary>
        private void printChart()
        {
            ZedGraphControl graphControl;

            // The chart is built and converted to a PDF image once inside this try. If any step
            // throws, the method returns before starting a page, so the report simply has no graph
            // section.
            try
            {
                LMGraph lmGraph = new LMGraph(littleMasterMain,
                    littleMasterTableModel);
                lmGraph.chartLoad();
                graphControl = lmGraph.getChart();

                graphControl.Width = 500;
                graphControl.Height = 400;

                Image.GetInstance((byte[])new System.Drawing.ImageConverter().ConvertTo(graphControl.GetImage(), typeof(byte[])));
            }
            catch
            {
                return;
            }

            // The new page and heading are added only after the chart has converted without error.
            document.NewPage();

            Paragraph l1 = new Paragraph("Data Graph",
                    FontFactory.GetFont("Helvetica",
                     14, Font.BOLD));
            document.Add(l1);

            // The control's bitmap is turned into bytes with ImageConverter, and iTextSharp builds
            // its image from those bytes.
            Image image = Image.GetInstance((byte[])new System.Drawing.ImageConverter().ConvertTo(graphControl.GetImage(), typeof(byte[])));

            document.Add(image);
            
        }
        public void setReportTitle(string reportTitle)
        {
            this.reportTitle = reportTitle;
        }

        public void setSummary(string summary)
        {
            this.summary = summary;
        }

        public void setCalibrationCertificateNumber(string calibrationCertificateNumber)
        {
            this.calibrationCertificateNumber = calibrationCertificateNumber;
        }

        public void setCalibrationDueDate(DateTime calibrationDueDate)
        {
            this.calibrationDueDate = calibrationDueDate;
        }

        public void setCalibratedBy(string calibratedBy)
        {
            this.calibratedBy = calibratedBy;
        }

        public void setCompanyName(string companyName)
        {
            this.companyName = companyName;
        }

        public void setMKT(bool isMkt)
        {
            this.isMkt = isMkt;
        }

        public void setImportGraph(bool flag)
        {
            importGraph = flag;
        }

        
        /// <summary>
        /// Stores the tabular data and estimates the footer page total. One row is added for the
        /// header, and the rows are divided into pages, rounding up. Tables with more than five
        /// columns fit 14 rows per page; narrower ones fit 24. Two fixed pages are added, plus one
        /// if importGraph is already set. For example, 30 rows in 4 columns give total 31, 31 % 24
        /// = 7, 1 + 1 = 2 pages, and 2 + 2 = 4.
        /// </summary>
        public void setLittleMasterTable(DataTable littleMasterTable)
        {
            this.littleMasterTable = littleMasterTable;
            int rem = 0, total = 0, total_pages = 0;

            if (littleMasterTable.Columns.Count > 5)
            {
                total = littleMasterTable.Rows.Count + 1;
                rem = total % 14;
                total_pages = rem == 0 ? total / 14 : total / 14 + 1;
            }
            else
            {
                total = littleMasterTable.Rows.Count + 1;
                rem = total % 24;
                total_pages = rem == 0 ? total / 24 : total / 24 + 1;
            }

            // importGraph is read here, so setImportGraph must be called before this method for
            // the graph page to be counted.
            if (importGraph)
                totalPages = total_pages + 3;
            else
                totalPages = total_pages + 2;
        }

        public void setMinMaxTable(DataTable minMaxTable)
        {
            this.minMaxTable = minMaxTable;
        }

        public void setLittleMasterFile(LittleMasterFile lmFile)
        {
            this.lmFile = lmFile;
        }
       
        public double getActivationEnergy()
        {
            return activationEnergy;
        }

        public void setActivationEnergy(double activationEnergy)
        {
            this.activationEnergy = activationEnergy;
        }
        
        public void setChartPath(string path)
        {
            chartPath = path;
        }

        /// <summary>
        /// Computes MKT in Celsius from the table model taken in the constructor, then derives the
        /// other units. For example, 25 gives 25 × 1.8 + 32 = 77 °F and 25 + 273.14 = 298.14 K. It
        /// does not store activationEnergy; setActivationEnergy does that.
        /// </summary>
        public void setMkt(double activationEnergy)
        {
            LittleMasterTableGridView lmTbl = new LittleMasterTableGridView();
            lmTbl.setLittleMasterTableModel(littleMasterTableModel);
            double mktCVal = lmTbl.calculateMKT(activationEnergy, 1);
            mktC = mktCVal;
            mktF = (mktCVal * 1.8) + 32;
            mktK = mktCVal + 273.14;
        }

        /// <summary>
        /// Must be called before print, since the footer is built once when printReportHeader runs.
        /// </summary>
        public void isEditFooter(bool flag)
        {
            editFooter = flag;
        }

        public void setReviewedBy(string reviewedBy)
        {
            this.reviewedBy = reviewedBy;
        }

        public void setReviewedDate(DateTime date)
        {
            reviewedDate = date;
        }

        public void setApprovedBy(string approvedBy)
        {
            this.approvedBy = approvedBy;
        }

        public void setApprovedDate(DateTime date)
        {
            approvedDate = date;
        }
    }
}
