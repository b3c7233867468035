/*
 * Builds an HTML report as UTF-8 bytes by joining strings: a title section, the output of every
 * report type in every stage, then the observation and conclusion section. Callers fill stage
 * info, format and inputs through the objects the getters return, then call GenerateReport.
 * SetStages turns each StageInfo into a Stage that carries the batch, alarm and channel tables.
 * Before it runs, each report type gets the batch and device info, its stage's tables, the other
 * tables and the image paths. An exception in one report type is logged, and that section is left
 * out.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;

namespace com.dalrodor.reportutil
{
    public class HTMLReport : ReportGenerator
    {
        /// <summary>
        /// Filled by callers through GetStageInfo; SetStages turns each entry into one Stage, in
        /// list order.
        /// </summary>
        List<StageInfo> lstStageInfo;
        ReportFormat objReportFormat;
        ReportInputs objReportInputs;
        Header_Footer objHeaderFotter;
        ObservationConclusion objObservationConclustion;
        /// <summary>
        /// Rebuilt by every SetStages call; GenerateReport works on a local of the same name
        /// assigned from its return value.
        /// </summary>
        List<Stage> lstStage;

        string sImagePath = "";

        /// <summary>
        /// Holds the reason for the first failed check in ValidateInputs.
        /// </summary>
        string strMessage = "";


        public HTMLReport()
        {
            this.BatchInfo = new BatchInfo();
            this.DeviceInfo = new List<DeviceInfo>();
            lstStageInfo = new List<StageInfo>();
            objReportFormat = new ReportFormat();
            objReportInputs = new ReportInputs();
            objHeaderFotter = Header_Footer.GetInstance();
            // With the HTML format this is the HTML Format_1 subclass; its output is appended
            // after all stages.
            objObservationConclustion = ObservationConclusion.GetInstance(ReportConstants.ReportFormat.HTML);
        }

        public override List<StageInfo> GetStageInfo()
        {
            return lstStageInfo;
        }

        public override ReportFormat GetReportFormat()
        {
            return this.objReportFormat;
        }

        public override ReportInputs ReportInputs()
        {
            return objReportInputs;
        }

        public override Header_Footer GetHeader_Footer()
        {
            return null;
        }

        public override ObservationConclusion GetObservationConclustion()
        {
            return this.objObservationConclustion;
        }

        public override string ReportImagePath
        {
            get
            {
                return sImagePath;
            }
            // The setter appends an Images subfolder, creating it if absent, so reading the
            // property back returns the folder plus "Images" and a separator. Setting the returned
            // value again would nest another Images folder.
            set
            {
                this.sImagePath = value;
                if (!Directory.Exists(Path.Combine(sImagePath, "Images")))
                    Directory.CreateDirectory(Path.Combine(sImagePath, "Images"));
                sImagePath = Path.Combine(sImagePath, "Images") + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// Passed unchanged to every report type during generation.
        /// </summary>
        public override string ReportImageWebPath
        {
            get;
            set;
        }


        /// <summary>
        /// The returned subclass also depends on the global template that
        /// ReportFormat.SetReportTemplates sets.
        /// </summary>
        public override ReportTypes ReportTypes(ReportConstants.ReportType reportType)
        {
            return com.dalrodor.reportutil.ReportTypes.GetInstance(reportType,
                ReportConstants.ReportFormat.HTML);
        }


        /// <summary>
        /// Checks run in this order, and the first null found sets strMessage and returns false;
        /// the other tables, such as FilteredBatchDataTable, are not checked.
        /// </summary>
        private bool ValidateInputs()
        {
            if (this.BatchInfo == null)
            {
                strMessage = "BatchInfo class object not initialized.";
                return false;
            }
            if (this.DeviceInfo == null)
            {
                strMessage = "DeviceInfo class object not initialized.";
                return false;
            }
            if (BatchDataTable == null)
            {
                strMessage = "Batch DataTable object not initialized.";
                return false;
            }
            if (AlarmDataTable == null)
            {
                strMessage = "Alarm DataTable object not initialized.";
                return false;
            }
            if (ChannelDataTable == null)
            {
                strMessage = "Channel DataTable class object not initialized.";
                return false;
            }
            return true;
        }

        public override byte[] GenerateReport()
        {
            // Failing validation returns null rather than throwing; strMessage records which input
            // was missing.
            if (!ValidateInputs()) return null;

            ReportLogger.Write("HTMLReport @ GenerateReport() ------------------------");

            // An empty stage info list gives output with only the title and observation sections.
            List<Stage> lstStage = SetStages();


            string sFileContent = "";

            

            // The title section is generated first and gets the same format and inputs objects as
            // the stage sections.
            TitleReport objTitleReport = TitleReport.GetInstance(ReportConstants.ReportFormat.HTML);

            objTitleReport.BatchInfo = this.BatchInfo;
            objTitleReport.DeviceInfo = this.DeviceInfo;
            objTitleReport.ReportFormat = this.objReportFormat;
            objTitleReport.ReportInputs = this.objReportInputs;

            sFileContent += objTitleReport.Generate();

            

            foreach (Stage stage in lstStage)
            {
                foreach (ReportTypes reportType in stage.ReportTypes)
                {
                    reportType.BatchInfo = this.BatchInfo;
                    reportType.DeviceInfo = this.DeviceInfo;
                    // These are the tables SetStages copied from this report, so every stage sees
                    // the same batch, alarm and channel data.
                    reportType.BatchDataTable = stage.BatchDataTable;
                    reportType.AlarmDataTable = stage.AlarmDataTable;
                    reportType.BatchAlarmDataTable = stage.BatchAlarmDataTable;
                    reportType.ChannelDataTable = stage.ChannelDataTable;
                    reportType.AcknowledgeAlarmDataTable = stage.AcknowledgeAlarmDataTable;

                    

                    // These tables come straight from this report and are the same for every
                    // stage.
                    reportType.FilteredBatchDataTable = this.FilteredBatchDataTable;
                    reportType.MKTDataTable = this.MKTDataTable;
                    reportType.CustomDataTable = this.CustomDataTable;
                    reportType.MarkerDataTable = this.MarkerDataTable;
                    reportType.EventDataTable = this.EventDataTable;
                    reportType.AudittrailDataTable = this.AudittrailDataTable;
                    reportType.AnnotationDataTable = this.AnnotationDataTable;
                    reportType.QualityBatchDataTable = this.QualityBatchDataTable;

                    reportType.ReportFormat = this.objReportFormat;
                    reportType.ReportInputs = this.objReportInputs;
                    reportType.Stage = stage;
                    // Reads back the Images folder path built by the setter, or an empty string if
                    // it was never set.
                    reportType.ReportImagePath = this.ReportImagePath;
                    reportType.ReportImageWebPath = this.ReportImageWebPath;

                    // Catching here lets the remaining report types and the closing section still
                    // be generated when one type fails.
                    try
                    {
                        ReportLogger.Write("HTMLReport @ Generate() ------------------------"+reportType.ReportName);

                        sFileContent += reportType.Generate();
                    }
                    catch (Exception ex)
                    {
                        ReportLogger.Write("HTMLReport @ GenerateReport() Exception : " + ex.ToString());
                    }
                }
            }

            sFileContent += objObservationConclustion.Generate();



            ReportLogger.Write("HTMLReport @ Generate() ------------------------ sFileContent.Length = " + sFileContent.Length.ToString());

            // The joined HTML is encoded as UTF-8, and those bytes are returned to the caller.
            byte[] arrOut = System.Text.Encoding.UTF8.GetBytes(sFileContent);

            if (arrOut == null)
                ReportLogger.Write("HTMLReport @ GenerateReport() ------------------------ Return Null");
            else
                ReportLogger.Write("HTMLReport @ GenerateReport() ------------------------ Return " + arrOut.Length.ToString() + " bytes");
            
            return arrOut;
        }

        /// <summary>
        /// Builds one Stage for each StageInfo, taking its times, interval, note and report types
        /// and sharing this report's tables by reference.
        /// </summary>
        private List<Stage> SetStages()
        {
            lstStage = new List<Stage>();

            foreach (StageInfo stageInfo in lstStageInfo)
            {
                Stage stage = new Stage();

                stage.StartTime = stageInfo.StartTime;
                stage.EndTime = stageInfo.EndTime;
                stage.Interval = stageInfo.Interval;
                stage.Note = stageInfo.Note;
                // A non-blank DateTimeFormat overwrites the global
                // ReportConstants.DATE_TIME_FORMAT, which affects every report generated later in
                // the process, not only this stage.
                if (!String.IsNullOrWhiteSpace(this.DateTimeFormat))
                    ReportConstants.DATE_TIME_FORMAT = this.DateTimeFormat;
                stage.DateTimeFormat = ReportConstants.DATE_TIME_FORMAT;
                stage.BatchDataTable = this.BatchDataTable;
                stage.AlarmDataTable = this.AlarmDataTable;
                stage.BatchAlarmDataTable = this.BatchAlarmDataTable;
                stage.ChannelDataTable = this.ChannelDataTable;
                stage.AcknowledgeAlarmDataTable = this.AcknowledgeAlarmDataTable;
                // Assigns the same list object, so both the Stage and the StageInfo refer to one
                // list of report types.
                stage.ReportTypes = stageInfo.ReportTypes;

                lstStage.Add(stage);
            }

            return lstStage;
        }
    }
}
