/*
 * Builds a PDF report in memory with iTextSharp and returns it as a byte array. Callers fill the
 * stage list and inputs through the accessors, then call GenerateReport. It checks the data
 * tables, turns each StageInfo into a Stage, and writes into one document: an optional title page,
 * every report type of every stage, then the observation conclusion. Along the way it records the
 * page on which each report starts, and those numbers feed an index page that is merged in front
 * unless combine mode or index skipping is on. Audit-trail mode takes a shorter path of its own.
 * The one header/footer object is rewritten before each section.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using System.Data;

namespace com.dalrodor.reportutil
{
    public class PDFReport :ReportGenerator
    {
        /// <summary>
        /// Stage descriptions that callers fill through GetStageInfo, which hands out this same
        /// list. SetStages reads it each time a report is generated.
        /// </summary>
        private List<StageInfo> lstStageInfo;
        private ReportFormat objReportFormat;
        private ReportInputs objReportInputs;        
        /// <summary>
        /// Comes from Header_Footer.GetInstance. The generate methods write batch data, inputs,
        /// stage note and report name onto it before each section, so it holds the values of the
        /// section written last.
        /// </summary>
        private Header_Footer objHeaderFooter;        
        private ObservationConclusion objObservationConclustion;
        /// <summary>
        /// Rebuilt by SetStages at the start of each generate call. setFristPageMargin reads it, so
        /// it must be filled before that method runs.
        /// </summary>
        private List<Stage> lstStage;
         
        /// <summary>
        /// Holds the text of the first failed check in ValidateInputs, for the log line written
        /// when validation fails.
        /// </summary>
        private string strMessage = "";

        #region public methods
        /// <summary>
        /// Creates empty inherited batch, device and audit-trail holders so callers can fill them.
        /// The header/footer and observation-conclusion objects are fetched from their GetInstance
        /// methods in PDF form.
        /// </summary>
        public PDFReport()
        {
            BatchInfo = new BatchInfo();
            DeviceInfo = new List<DeviceInfo>();
            AuditTrailInfo = new AuditTrailInfo();
            lstStageInfo = new List<StageInfo>();
            
            objReportFormat = new ReportFormat();
            objReportInputs = new ReportInputs();            
            objHeaderFooter = Header_Footer.GetInstance();            
            objObservationConclustion = ObservationConclusion.GetInstance(ReportConstants.ReportFormat.PDF);
        }

        /// <summary>
        /// Returns the live list rather than a copy, so callers add stages to it directly before
        /// calling GenerateReport.
        /// </summary>
        public override List<StageInfo> GetStageInfo()
        {
            return lstStageInfo;
        }

        public override ReportFormat GetReportFormat()
        {
            return objReportFormat;
        }        

        public override ReportInputs ReportInputs()
        {
            return objReportInputs;
        }        
        
        public override Header_Footer GetHeader_Footer()
        {
            return objHeaderFooter;
        }

        public override ObservationConclusion GetObservationConclustion()
        {
            return objObservationConclustion;
        }

        public override String ReportImagePath { get; set; }
        public override String ReportImageWebPath { get; set; }

        /// <summary>
        /// Returns a report-type object for the requested type, always in PDF format. The list is
        /// not changed here.
        /// </summary>
        public override ReportTypes ReportTypes(ReportConstants.ReportType reportType)
        {
            return com.dalrodor.reportutil.ReportTypes.GetInstance(reportType, ReportConstants.ReportFormat.PDF);
            
        }        

        /// <summary>
        /// Checks in a fixed order: batch info, device list, then the batch, alarm, batch-alarm and
        /// channel tables. It stops at the first null, stores its message in strMessage and returns
        /// false. Other tables, such as MKT or event data, are not checked and may stay null.
        /// </summary>
        private bool ValidateInputs()
        {
            if(BatchInfo == null)
            {
                strMessage = "BatchInfo class object not initialized.";
                return false;
            }

            if(DeviceInfo == null)
            {
                strMessage = "DeviceInfo class object not initialized.";
                return false;
            }

            if(BatchDataTable == null)
            {
                strMessage = "Batch DataTable object not initialized.";
                return false;
            }

            if(AlarmDataTable == null)
            {
                strMessage = "Alarm DataTable object not initialized.";
                return false;
            }

            if(BatchAlarmDataTable == null)
            {
                strMessage = "Alarm DataTable object not initialized.";
                return false;
            }
            
            if(ChannelDataTable == null)
            {
                strMessage = "Channel DataTable class object not initialized.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the finished PDF bytes, or null only when ValidateInputs fails. An exception
        /// while writing content is caught, so the partly written document is still closed, indexed
        /// and returned.
        /// </summary>
        public override byte[] GenerateReport()
        {
            // Audit-trail mode goes to its own path and skips the validation below.
            if(objReportInputs.IsAuditTrailDLLReport)
                return GenerateAuditTrailReport();

            ReportLogger.Write("PDFReport @ GenerateReport() ------------------------");

            if (!ValidateInputs())
            {
                ReportLogger.Write("PDFReport @ ValidationInputs() False : " + strMessage);
                return null;
            }
            // Must run before setFristPageMargin, which reads lstStage.
            lstStage = SetStages();
            // Maps each index entry text to the page on which that report starts. Dictionary.Add
            // throws on a repeated key, so the same report name twice in one stage ends the loop
            // through the catch below.
            Dictionary<String, int> dicReportIndexList = new Dictionary<string, int>();

            MemoryStream msReports = new MemoryStream();
            Document document = new Document();
            
            // CloseStream is turned off so that document.Close leaves msReports open. ToArray and
            // the merge step can then read it afterwards.
            PdfWriter writer = PdfWriter.GetInstance(document, msReports);
            writer.SetLinearPageMode();
            writer.CloseStream = false;
            // Page events go to this helper. IsReportInfoOn stays off unless one of the two footer
            // checks below turns it on.
            ReportUtilityEventHelper eventHelper = new ReportUtilityEventHelper();
            eventHelper.IsSecureVersion = objReportInputs.IsSecureVersion;
            eventHelper.HeaderFooter = objHeaderFooter;
            writer.PageEvent = eventHelper;

            try
            {
                objHeaderFooter.BatchDataTable = BatchDataTable;
                objHeaderFooter.BatchInfo = BatchInfo;
                objHeaderFooter.GetDeviceInfo = DeviceInfo;
                objHeaderFooter.ReportInputs = objReportInputs;                 

                // When the title page is skipped, page size and margins must be set before Open so
                // that they apply to the first page. The header also gets the first report's name,
                // because no title page comes first.
                if (objReportInputs.IsTittlePageSkip)
                {
                    setFristPageMargin(document);
                    if(lstStage.Count > 0)
                    {
                        if (lstStage[0].ReportTypes.Count > 0)
                        {
                            objHeaderFooter.ReportName = lstStage[0].ReportTypes[0].ReportName;
                        }
                    }
                    objHeaderFooter.SetHeader(document);
                    objHeaderFooter.SetFooter(document);
                    document.Open();
                }
                else
                {
                    // With a title page, the document opens with default size and margins. Header
                    // and footer are set before the title page is written.
                    document.Open();

                    objHeaderFooter.SetHeader(document);
                    objHeaderFooter.SetFooter(document);                
                    
                    TitleReport titlereport = TitleReport.GetInstance(ReportConstants.ReportFormat.PDF);
                    titlereport.BatchInfo = BatchInfo;
                    titlereport.DeviceInfo = DeviceInfo;
                    titlereport.ReportFormat = objReportFormat;
                    titlereport.ReportInputs = objReportInputs;
                    titlereport.Generate(document);
                }
                


                // Report info on every page is turned on before any stage content is written, and
                // only when the footer type asks for it outside combine mode.
                if (!objReportInputs.IsCombineReport && objHeaderFooter.IsFixedPageFooterWithReportInfo && objHeaderFooter.ReportInfoOnPage == ReportConstants.ReportInfoOn.AllPage)
                {                  
                    eventHelper.IsReportInfoOn = true;
                }

                foreach(Stage vStage in this.lstStage)
                {
                    // In combine mode the stage gets a new list with the graph reports moved to
                    // the end. The list copied from StageInfo is left as it was.
                    if (this.objReportInputs.IsCombineReport)
                        vStage.ReportTypes = UpdateStageReportTypes(vStage.ReportTypes);

                    foreach (ReportTypes typ in vStage.ReportTypes)
                    {
                        objHeaderFooter.StageNote = vStage.Note;
                        objHeaderFooter.ReportName = typ.ReportName;
                        // In combine mode the header is set up only once, so the report name and
                        // stage note update but no new header is applied per report.
                        if(!objReportInputs.IsCombineReport)
                            objHeaderFooter.SetHeader(document);
                        
                        // The index key is the report name, plus " - " and the stage note unless
                        // the note is "Default". For example, report "Alarm" in stage "Hold"
                        // becomes "Alarm - Hold". The stored page is writer.PageNumber + 1: with
                        // the writer on page 3, the entry records 4.
                        if (vStage.Note == "Default")
                            dicReportIndexList.Add(typ.ReportName, writer.PageNumber + 1);
                        else
                            dicReportIndexList.Add(typ.ReportName + " - " + vStage.Note, writer.PageNumber + 1);

                        // Taken before Generate so that a report that adds no page can be told
                        // apart below.
                        int previousPage = writer.PageNumber;

                        // The flag was handled at the top of this method, so this branch is not
                        // reached from the normal path.
                        if (objReportInputs.IsAuditTrailDLLReport)
                        {
                            typ.AudittrailDataTable = AudittrailDataTable;
                        }
                        else
                        {
                            typ.BatchInfo = BatchInfo;
                            typ.DeviceInfo = DeviceInfo;
                            // The alarm, channel and batch tables come from the stage; the
                            // remaining tables are shared by all stages.
                            typ.BatchDataTable = vStage.BatchDataTable;
                            typ.AlarmDataTable = vStage.AlarmDataTable;
                            typ.BatchAlarmDataTable = vStage.BatchAlarmDataTable;
                            typ.ChannelDataTable = vStage.ChannelDataTable;
                            typ.AcknowledgeAlarmDataTable = vStage.AcknowledgeAlarmDataTable;
                            typ.FilteredBatchDataTable = FilteredBatchDataTable;
                            typ.MKTDataTable = MKTDataTable;
                            typ.CustomDataTable = CustomDataTable;
                            typ.MarkerDataTable = MarkerDataTable;
                            typ.EventDataTable = EventDataTable;
                            typ.AudittrailDataTable = AudittrailDataTable;
                            typ.AnnotationDataTable = AnnotationDataTable;
                            typ.QualityBatchDataTable = QualityBatchDataTable;
                        }
                    
                        typ.ReportFormat = objReportFormat;
                        typ.ReportInputs = objReportInputs;                        
                        typ.Generate(document);


                        int currentPage = writer.PageNumber;

                        // If the page number did not move, the report added no page and its index
                        // entry is removed. Example: previous 5 and current 5 drops the entry,
                        // while 5 and 7 keeps it.
                        if(previousPage == currentPage)
                        {
                            if (vStage.Note == "Default")
                                dicReportIndexList.Remove(typ.ReportName);
                            else
                                dicReportIndexList.Remove(typ.ReportName + " - " + vStage.Note);
                        }

                        
                    }
                }

                

               // The observation conclusion always follows the last stage. Its header name is set
               // here, and the header is applied only outside combine mode.
               objHeaderFooter.ReportName = "Observation Conclusion";
               if(!objReportInputs.IsCombineReport)
                   objHeaderFooter.SetHeader(document);
                objObservationConclustion.ReportInputs = objReportInputs;
                objObservationConclustion.Generate(document);               

                // For last-page info, the flag is turned on only after all content has been
                // written, so it is on when the document is closed.
                if (!objReportInputs.IsCombineReport && objHeaderFooter.IsFixedPageFooterWithReportInfo && objHeaderFooter.ReportInfoOnPage == ReportConstants.ReportInfoOn.LastPage)
                {                   
                    eventHelper.IsReportInfoOn = true;
                }

            }
            catch (Exception ex)
            {
                // A message box is shown only for interactive runs. The exception is always
                // logged, and generation goes on with whatever was written.
                if(!objReportInputs.IsAutoGenerated)
                    MessageBox.Show("Error during generate report.\r\n" + ex.ToString(), "Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                
                ReportLogger.Write("PDFReport @ GenerateReport() Exception : " + ex.ToString());
            }
            finally
            {
                // Closing in finally means the stream holds a finished PDF even after an
                // exception.
                document.Close();
               
            }

            MemoryStream msIndex;

            byte[] bytContents = null;

            // Combine mode and index skipping return the content pages alone. Otherwise the index
            // document is placed first and the content after it.
            if (objReportInputs.IsCombineReport || this.objReportInputs.IsIndexSkip)
            {
                bytContents = msReports.ToArray();                
            }
            else
            {
                msIndex = generateIndexPage(dicReportIndexList);                

                MemoryStream msContents = combinePdfFiles(msIndex, msReports);

                bytContents = msContents.ToArray();
            }

            if (bytContents == null)
                ReportLogger.Write("PDFReport @ GenerateReport() ------------------------ Return Null");
            else
                ReportLogger.Write("PDFReport @ GenerateReport() ------------------------ Return " + bytContents.Length.ToString() + " bytes");


            return bytContents;   
        }

        /// <summary>
        /// Needs AudittrailDataTable. A null table throws before the try, so that exception reaches
        /// the caller instead of being logged here.
        /// </summary>
        private byte[] GenerateAuditTrailReport()
        {
            if (AudittrailDataTable == null)
                throw new Exception("AuditTrail DataTable is null.");

            // Stages built in audit-trail mode carry no data tables or date format, only times,
            // interval, note and report types.
            lstStage = SetStages();
            Dictionary<String, int> dicReportIndexList = new Dictionary<string, int>();
            
            MemoryStream msReports = new MemoryStream();
            Document document = new Document();

            PdfWriter writer = PdfWriter.GetInstance(document, msReports);
            writer.SetLinearPageMode();
            writer.CloseStream = false;
            ReportUtilityEventHelper eventHelper = new ReportUtilityEventHelper();            
            writer.PageEvent = eventHelper;            

            // Opened before header, footer and title page are set, so the first page uses default
            // size and margins.
            document.Open();
            

            
            try
            {
                objHeaderFooter.BatchDataTable = BatchDataTable;
                objHeaderFooter.BatchInfo = BatchInfo;
                objHeaderFooter.GetDeviceInfo = DeviceInfo;
                objHeaderFooter.AuditTrailInfo = AuditTrailInfo;
                objHeaderFooter.ReportInputs = objReportInputs;
                // Footer is set before header here, and the header also gets AuditTrailInfo, which
                // the batch path does not set.
                objHeaderFooter.SetFooter(document);
                objHeaderFooter.SetHeader(document);

                TitleReport titlereport = TitleReport.GetInstance(ReportConstants.ReportFormat.PDF);
                titlereport.BatchInfo = BatchInfo;
                titlereport.DeviceInfo = DeviceInfo;
                titlereport.AuditTrailInfo = AuditTrailInfo;
                titlereport.ReportFormat = objReportFormat;
                titlereport.ReportInputs = objReportInputs;
                titlereport.Generate(document);
                
                foreach(Stage vStage in this.lstStage)
                {
                    foreach (ReportTypes typ in vStage.ReportTypes)
                    {

                        objHeaderFooter.StageNote = vStage.Note;
                        objHeaderFooter.ReportName = typ.ReportName;
                        // Unlike the batch path, the header is set up again before every report,
                        // whatever the combine flag says.
                        objHeaderFooter.SetHeader(document);
                        // Index keys name the stage note unless it is "Default", as in the batch
                        // report, so the same report type can appear in two stages.
                        string indexKey = vStage.Note == "Default" ? typ.ReportName : typ.ReportName + " - " + vStage.Note;
                        dicReportIndexList.Add(indexKey, writer.PageNumber + 1);

                        int previousPage = writer.PageNumber;

                         typ.AudittrailDataTable = AudittrailDataTable;
                    
                        typ.ReportFormat = objReportFormat;
                        typ.ReportInputs = objReportInputs;                        
                        typ.Generate(document);

                        int currentPage = writer.PageNumber;

                        // Same rule as the batch path: a report that adds no page loses its index
                        // entry.
                        if(previousPage == currentPage)
                        {
                            dicReportIndexList.Remove(indexKey);
                        }

                        
                    }
                }
                
               
            }
            catch (Exception ex)
            {
                if(!objReportInputs.IsAutoGenerated)
                    MessageBox.Show("Error during generate report.\r\n" + ex.ToString(), "Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                ReportLogger.Write("PDFReport @ GenerateAuditTrailReport() Exception : " + ex.ToString());
            }
            finally
            {
                document.Close();

            }

            // The index and merged document are built every time, but the merged bytes are used
            // only when neither combine mode nor index skipping is on.
            MemoryStream msIndex = generateIndexPage(dicReportIndexList);
            MemoryStream msContents = combinePdfFiles(msIndex, msReports);

            byte[] bytContents = null;
            
            if (objReportInputs.IsCombineReport || this.objReportInputs.IsIndexSkip)
                bytContents = msReports.ToArray();
            else
                bytContents = msContents.ToArray();

            return bytContents;
        }

        

       #endregion public methods

        #region private methods

        /// <summary>
        /// Makes one Stage per StageInfo, in order. The ReportTypes list object is shared with the
        /// StageInfo. Outside audit-trail mode it also sets the static
        /// ReportConstants.DATE_TIME_FORMAT, which is global state seen by all later formatting.
        /// </summary>
        private List<Stage> SetStages()
        {
            lstStage = new List<Stage>();
            foreach (StageInfo stage in this.lstStageInfo)
            {
                Stage stageinfo = new Stage();
                stageinfo.StartTime = stage.StartTime;
                stageinfo.EndTime = stage.EndTime;
                stageinfo.Interval = stage.Interval;
                stageinfo.Note = stage.Note;

                if (!this.objReportInputs.IsAuditTrailDLLReport)
                {
                    // A blank format sets the global default "dd-MM-yyyy HH:mm:ss" and leaves the
                    // stage's DateTimeFormat unset. Any other value goes to both the stage and the
                    // global constant.
                    if (String.IsNullOrWhiteSpace(this.DateTimeFormat))
                    {
                        ReportConstants.DATE_TIME_FORMAT = "dd-MM-yyyy HH:mm:ss";
                    }
                    else
                    {
                        if (this.DateTimeFormat == "MM-dd-yyyy HH:mm:ss")
                        {
                            stageinfo.DateTimeFormat = this.DateTimeFormat;
                            ReportConstants.DATE_TIME_FORMAT = this.DateTimeFormat;
                        }
                        else
                        {
                            stageinfo.DateTimeFormat = this.DateTimeFormat;
                            ReportConstants.DATE_TIME_FORMAT = this.DateTimeFormat;
                        }

                    }
                    // Every stage receives the same full tables. Nothing here cuts them down to
                    // the stage's start and end times.
                    stageinfo.BatchDataTable = this.BatchDataTable;                  

                    stageinfo.AlarmDataTable = this.AlarmDataTable;
                    stageinfo.BatchAlarmDataTable = this.BatchAlarmDataTable;                    
                    stageinfo.ChannelDataTable = this.ChannelDataTable;                    
                    stageinfo.AcknowledgeAlarmDataTable = this.AcknowledgeAlarmDataTable;                    
                }

                stageinfo.ReportTypes = stage.ReportTypes;
                
                lstStage.Add(stageinfo);
            }

            return lstStage;
        }

        /// <summary>
        /// Writes a separate A4 PDF with a three-column table of serial number, report name and
        /// start page. Any exception is swallowed, and the stream is returned with whatever was
        /// written to it.
        /// </summary>
        private MemoryStream generateIndexPage(Dictionary<string, int> dicIndexList)
        {
            MemoryStream msIndexPage = new MemoryStream();
            try
            {
                Document document = new Document(PageSize.A4);
                PdfWriter writer = PdfWriter.GetInstance(document, msIndexPage);
                writer.SetLinearPageMode();
                writer.CloseStream = false;
                float pageWidth = document.PageSize.Width;
                float pageHeight = document.PageSize.Height;

                // Margins are fractions of the page size, so each TITLE_PAGE_MARGINS entry is
                // multiplied by the width or the height.
                document.SetMargins(
                    pageWidth * ReportConstants.TITLE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                    pageWidth * ReportConstants.TITLE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                    pageHeight * ReportConstants.TITLE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                    pageHeight * ReportConstants.TITLE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);

                document.Open();

                // An unnumbered chapter with NumberDepth 0, so no chapter number is printed before
                // the content.
                Chapter chapter = new Chapter("", 1);                
                chapter.NumberDepth = 0;

                Section section = chapter.AddSection("", 0);

                Paragraph blank = new Paragraph("      ");
                section.Add(blank);
                section.Add(blank);
                section.Add(blank);

                // Two rows are added on top of one per entry: the "Index" heading spanning all
                // columns and the column-header row.
                int rows = dicIndexList.Count + 2;
                int columns = 3;                

                Table dataTable = new Table(columns, rows);
                dataTable.Padding = 3;
                dataTable.TableFitsPage = true;
                dataTable.Width = 90f;
                dataTable.SetAlignment("CENTER");
                
                // Serial and page columns each take 15 percent. With Width 90: (int)(90*15)/100 =
                // 13 for each, and 90 - 26 = 64 for the name, giving widths 13, 64, 13.
                int widthSrNo = (int)(dataTable.Width * 15f) / 100;
                int widthReportColumn = (int)dataTable.Width - (widthSrNo * 2);
                int[] widths = new[] { widthSrNo, widthReportColumn, widthSrNo };

                dataTable.SetWidths(widths);

                Cell cellHeading = new Cell(new Phrase("Index", ReportConstants.INDEX_HEADER_FONT));
                cellHeading.Colspan = 3;
                cellHeading.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
                dataTable.AddCell(cellHeading);

                objReportFormat.createCell(dataTable,
                    "Sr.No.", true, ReportConstants.INDEX_TABLE_HEADER_FONT, BaseColor.LightGray, 1, 1, 1, 10f);

                objReportFormat.createCell(dataTable,
                   "Contents", true, ReportConstants.INDEX_TABLE_HEADER_FONT, BaseColor.LightGray, 1, 1, 1, 10f);

                objReportFormat.createCell(dataTable,
                    "Page No.", true, ReportConstants.INDEX_TABLE_HEADER_FONT, BaseColor.LightGray, 1, 1, 1, 10f);


                // Serial numbers start at 1 and go up by one per entry, so they stay gapless even
                // after entries were removed.
                int rowCntr = 1;
                foreach (KeyValuePair<String, int> entry in dicIndexList)
                {
                    String strReportName = entry.Key;
                    int pageNumber = entry.Value;

                    objReportFormat.createCell(dataTable, (rowCntr++).ToString() ?? "",
                        false, ReportConstants.INDEX_TABLE_FONT, null, 1, 1, 1, 10f);

                    objReportFormat.createCell(dataTable, strReportName,
                        false, ReportConstants.INDEX_TABLE_FONT, null, 1, 0, 1, 10f);
                        
                    objReportFormat.createCell(dataTable, (pageNumber).ToString() ?? "",
                        false, ReportConstants.INDEX_TABLE_FONT, null, 1, 1, 1, 10f);

                }

                section.Add(dataTable);


                // Adding the chapter writes the table; Close finishes the PDF while leaving the
                // stream open, because CloseStream is false.
                document.Add(chapter);
                document.Close();
            }
            catch (Exception)
            {


            }

            return msIndexPage;
        }


        /// <summary>
        /// The pages of the first stream come first in the output, and the second stream's follow.
        /// GenerateReport passes the index stream first. Both input streams are disposed here, and
        /// any exception makes this return null.
        /// </summary>
        private MemoryStream combinePdfFiles(MemoryStream msReport, MemoryStream msIndex)
        {
            try
            {
                MemoryStream[] streamList = new MemoryStream[] { msReport, msIndex };
                using (MemoryStream msContents = new MemoryStream())
                {
                    PdfCopyFields copy = new PdfCopyFields(msContents);

                    foreach(MemoryStream ms in streamList)
                    {
                        // Rewinds each stream, because the writers left it positioned at the end.
                        ms.Position = 0;
                        copy.AddDocument(new PdfReader(ms));
                        ms.Dispose();
                    }

                    copy.Close();

                    // The stream is returned from inside its using block. Callers only call
                    // ToArray on it, and MemoryStream still allows that after disposal.
                    return msContents;
                }
                
            }
            catch (Exception)
            {
                
                
            }

            return null;
        }

        /// <summary>
        /// A stable partition: every DATA_GRAPH type moves to the end, and both groups keep their
        /// order. Example: Graph1, Alarm, Graph2, MKT becomes Alarm, MKT, Graph1, Graph2.
        /// </summary>
        private List<ReportTypes> UpdateStageReportTypes(List<ReportTypes> lstReportType)
        {
            List<ReportTypes> lst = new List<ReportTypes>();
            List<ReportTypes> lstGraph = new List<ReportTypes>();

            foreach (ReportTypes typ in lstReportType)
            {
                if (typ.ReportType == ReportConstants.ReportType.DATA_GRAPH)
                    lstGraph.Add(typ);
                else
                    lst.Add(typ);
            }

            lst.AddRange(lstGraph);

            return lst;
            
        }

        /// <summary>
        /// Picks the first page's size and margins from the first report type of the first stage.
        /// It does nothing when there are no stages or that stage has no report types, and then the
        /// document keeps its defaults.
        /// </summary>
        private void setFristPageMargin(Document document)
        {

            if (lstStage.Count > 0)
            {
                if (lstStage[0].ReportTypes.Count > 0)
                {
                    ReportConstants.ReportType reportType = lstStage[0].ReportTypes[0].ReportType;
                    // Table-style and text-style report types get portrait A4 with
                    // PORTRAIT_PAGE_MARGINS fractions.
                    if (reportType == ReportConstants.ReportType.ALARM_REPORT || reportType == ReportConstants.ReportType.MKT_REPORT ||
                    reportType == ReportConstants.ReportType.AVERAGE_REPORT || reportType == ReportConstants.ReportType.AUDITTRAIL_REPORT ||
                    reportType == ReportConstants.ReportType.AVERAGE_SUMMARY_REPORT || reportType == ReportConstants.ReportType.EVENT_REPORT || reportType == ReportConstants.ReportType.CUSTOM_REPORT || reportType == ReportConstants.ReportType.OBSERVATION_CONCLUSION)
                    {
                        document.SetPageSize(iTextSharp.text.PageSize.A4);

                        document.SetMargins(
                        document.PageSize.Width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                        document.PageSize.Width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                        document.PageSize.Height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                        document.PageSize.Height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
                    }
                    else if (reportType == ReportConstants.ReportType.DATA_GRAPH)
                    {
                        // Graphs always get landscape A4, and the margins are computed after
                        // rotating, so they use the rotated width and height.
                        document.SetPageSize(iTextSharp.text.PageSize.A4.Rotate());
                        document.SetMargins(
                        document.PageSize.Width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                        document.PageSize.Width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                        document.PageSize.Height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                        document.PageSize.Height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
                    }
                    else
                    {
                        // Any other type is sized by its channel count. This line writes the
                        // stage's batch table onto the first report type first, which changes that
                        // object before its own Generate call.
                        lstStage[0].ReportTypes[0].BatchDataTable = lstStage[0].BatchDataTable;
                        // Columns beyond the first are counted against
                        // MAXIMUM_CHANNELS_FOR_PORTRAIT. For example, if the limit were 8, a table
                        // with 10 columns gives 9 > 8 and turns landscape, while 9 columns gives 8
                        // and stays portrait.
                        if (BatchDataTable != null && (lstStage[0].ReportTypes[0].BatchDataTable.Columns.Count - 1) > ReportConstants.MAXIMUM_CHANNELS_FOR_PORTRAIT)
                        {

                            document.SetPageSize(iTextSharp.text.PageSize.A4.Rotate());

                            document.SetMargins(
                                document.PageSize.Width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                                document.PageSize.Width * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                                document.PageSize.Height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                                document.PageSize.Height * ReportConstants.LANDSCAPE_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
                        }
                        else
                        {
                            document.SetPageSize(iTextSharp.text.PageSize.A4);

                            document.SetMargins(
                            document.PageSize.Width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.LEFT_MARGIN_INDEX],
                            document.PageSize.Width * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.RIGHT_MARGIN_INDEX],
                            document.PageSize.Height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.TOP_MARGIN_INDEX],
                            document.PageSize.Height * ReportConstants.PORTRAIT_PAGE_MARGINS[ReportConstants.BOTTOM_MARGIN_INDEX]);
                        }

                    }
                }
            }
        }

        #endregion private methods
    }
}
