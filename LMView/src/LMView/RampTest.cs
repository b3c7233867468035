/*
 * Runs a two-step ramp test on a device from a small form. With LMDISPO off, the start button sets
 * up a five-minute batch sized from the device's product code, sends the ramp-test command and
 * checks the reply text. The download button later saves the stored batch to a shared folder under
 * a PCB ID the user enters. It then compares that batch with a reference file chosen from the same
 * product code. All device, view and communication access goes through refObject's static fields,
 * so those must be set before either button is used.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LMView.Classes;

using LMView.Constant_Files;
namespace LMView
{
    public class RampTest : Form
    {
        private System.Windows.Forms.GroupBox groupBoxLMDispo;
        private System.Windows.Forms.Button btnRampTestStart;
        private System.Windows.Forms.Button btnDownloadData;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components = null;

        public RampTest()
        {
            InitializeComponent();
        }

        #region RampTest_Load
        private void RampTest_Load(object sender, EventArgs e)
        {
        }
        #endregion RampTest_Load

        #region btnRampTestStart_Click
        private void btnRampTestStart_Click(object sender, EventArgs e)
        {
            // When LMDISPO is set, the ramp-test command is sent directly with no batch
            // configuration, and the success message at the end follows.
            if (Classes.Constants.LMDISPO)
            {
                string data = refObject.objModbus.RampTest();
            }
            else
            {
                // Double.Parse throws FormatException unless characters 1–2 of the product code
                // are numeric, and Substring throws for a code shorter than three characters;
                // neither is caught here.
                double pointDec = Double.Parse(refObject.objLittleMasterDevice.getProductCode().Substring(1, 2));
                long startTime = System.DateTime.Now.Ticks;
                // The batch window ends five minutes after now, measured in 100 ns DateTime ticks,
                // so endTime is startTime plus 3,000,000,000.
                long endTime = startTime + System.TimeSpan.FromMinutes(5).Ticks; 
                long startLoggingAt = endTime;
                int logRate = 10;
                // This is 0 when the product code matches none of the patterns in
                // getReqNoOfReadings.
                int noOfReadings = getReqNoOfReadings();
                double lowRange = 30.00;
                double highRange = 20.00;
                double flowLow = 0.00;
                double flowHigh = 0.00;
                // Character 4 of the product code picks the flow settings. For characters 1–5 of
                // "08BBI" it is "B", so the limits become 60 and 40; for "08BTI" it is "T" and
                // both stay 0.
                if (refObject.objLittleMasterDevice.getProductCode().Substring(4, 1) == "B")
                {
                    flowLow = 60.00;
                    flowHigh = 40.00;
                }
                char userGasCode = 'C';
                bool isTemperatureCorrection = false;
                // If this fails, a message box is shown and execution still goes on to the
                // ramp-test command below.
                try
                {
                    refObject.objLittleMasterDevice.setUpBatchConfiguration("lmoperator", "test_batch",
                        startTime, endTime, startLoggingAt, logRate, noOfReadings,
                        lowRange, highRange, flowLow, flowHigh, userGasCode, isTemperatureCorrection);
                }
                catch (Exception)
                {
                    MessageBox.Show("Error during batch configuration.", "Error", MessageBoxButtons.OK);
                }
                string val = refObject.objModbus.RampTest();
                // Any reply except this exact string counts as failure, and the method returns
                // before the success message.
                if (val != ":604C54")
                {
                    MyMessageBox.ShowBox("Error during Ramp test. Try again.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                    return;
                }
            }
            MyMessageBox.ShowBox("Ramp test started sucessfully.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
        }
        #endregion btnRampTestStart_Click

        #region btnDownloadData_Click
        private void btnDownloadData_Click(object sender, EventArgs e)
        {

            // The box is prefilled with "LM"; that default and an empty entry are both rejected
            // below.
            InputBoxResult ret = InputBox.Show("PCB ID NO : ",
                                                  "Download Data From LM", "LM");
            if (ret.ReturnCode == DialogResult.OK)
            {
                if (ret.Text == "" || ret.Text == "LM")
                {
                    MyMessageBox.ShowBox("Insert valid PCB ID NO to download data.", "Error", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Error);
                    return;
                }
                // The entered PCB ID becomes the file name in a shared folder, so entering the
                // same ID again gives the same path.
                string downLoadedFilePath = @"\\server\allusers\RampTest\Downloaded File\" + ret.Text;
                try
                {
                    // Any exception here is treated as a communication failure: a warning is
                    // shown, the application goes offline and no comparison runs.
                    refObject.lmView.downloadStoredBatchFromLM(downLoadedFilePath);
                }
                catch (Exception)
                {
                    MyMessageBox.ShowBox("Error : C0005\nError Communicating With Device....\nSwitching To Offline Mode", "LittleMaster", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Warning);
                    refObject.lmView.goOffline();
                    return;
                }
                string standardLMFilePath = getStandardLMFile();
                if (!RampTestResult(standardLMFilePath , downLoadedFilePath))
                {
                    MyMessageBox.ShowBox("Ramp test fail.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
                    return;
                }
                else
                MyMessageBox.ShowBox("Ramp test sucessful.", "Info", MyMessageBox.MyMessageButtons.OK, MyMessageBox.MyMessageIcon.Information);
            }                       
        }
        #endregion btnDownloadDataClick

        /// <summary>
        /// Loads both files through LittleMasterFileData and compares entry 1 of each getBatchData
        /// list as double arrays. When product code character 4 is "B", entry 2 is compared the
        /// same way. A length mismatch or the first unequal value returns false; otherwise the
        /// method returns true. The casts throw InvalidCastException if those entries are not
        /// double arrays.
        /// </summary>
        private bool RampTestResult(string standardLMFile , string downloadedLMFile)
        {
            LittleMasterFileData standardBatchData = new LittleMasterFileData(standardLMFile);
            LittleMasterFileData downloadedBatchData = new LittleMasterFileData(downloadedLMFile);
            ArrayList refBatchData = standardBatchData.getBatchData();
            ArrayList refDownloadedBatchData = downloadedBatchData.getBatchData();
            double[] standardBatchDataRef = (double[])refBatchData[1];
            double[] downloadedBatchDataRef = (double[])refDownloadedBatchData[1];
            if (standardBatchDataRef.Length != downloadedBatchDataRef.Length)
                return false;
            for (int i = 0; i < standardBatchDataRef.Length -1; i++)
            {
                if (standardBatchDataRef[i] != downloadedBatchDataRef[i])
                    return false;
            }
            // This is the same test that gave the batch nonzero flow limits when the test started.
            if (refObject.objLittleMasterDevice.getProductCode().Substring(4, 1) == "B")
            {
                double[] standardBatchDataFlow = (double[])refBatchData[2];
                double[] downloadedBatchDataFlow = (double[])refDownloadedBatchData[2];
                if (standardBatchDataFlow.Length != downloadedBatchDataFlow.Length)
                    return false;
                for (int i = 0; i < standardBatchDataFlow.Length - 1; i++)
                {
                    if (standardBatchDataFlow[i] != downloadedBatchDataFlow[i])
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the reference path in a shared folder. In LMDISPO mode characters 1–2 choose
        /// among four files, so "16" gives LM_D16.lm. Otherwise characters 1–5 choose among eight,
        /// and the B and D forms share a file: "08BTI" and "08DTI" both give LM_G08T.lm. The
        /// patterns exclude one another, so at most one name is appended; with no match, only the
        /// folder path is returned.
        /// </summary>
        private string getStandardLMFile()
        {
            string standardLMFile = @"\\server\allusers\RampTest\Standard File\";
            string prodCode = refObject.objLittleMasterDevice.getProductCode();
            if (Constants.LMDISPO)
            {
                if (prodCode.Substring(1, 2) == "04")
                    standardLMFile += "LM_D04.lm";
                if (prodCode.Substring(1, 2) == "08")
                    standardLMFile += "LM_D08.lm";
                if (prodCode.Substring(1, 2) == "16")
                    standardLMFile += "LM_D16.lm";
                if (prodCode.Substring(1, 2) == "32")
                    standardLMFile += "LM_D32.lm";
            }
            else
            {
                if (prodCode.Substring(1, 5) == "04BTI" || prodCode.Substring(1, 5) == "04DTI")
                    standardLMFile += "LM_G04T.lm";
                if (prodCode.Substring(1, 5) == "08BTI" || prodCode.Substring(1, 5) == "08DTI")
                    standardLMFile += "LM_G08T.lm";
                if (prodCode.Substring(1, 5) == "16BTI" || prodCode.Substring(1, 5) == "16DTI")
                    standardLMFile += "LM_G16T.lm";
                if (prodCode.Substring(1, 5) == "32BTI" || prodCode.Substring(1, 5) == "32DTI")
                    standardLMFile += "LM_G32T.lm";
                if (prodCode.Substring(1, 5) == "04BBI" || prodCode.Substring(1, 5) == "04DBI")
                    standardLMFile += "LM_G04B.lm";
                if (prodCode.Substring(1, 5) == "08BBI" || prodCode.Substring(1, 5) == "08DBI")
                    standardLMFile += "LM_G08B.lm";
                if (prodCode.Substring(1, 5) == "16BBI" || prodCode.Substring(1, 5) == "16DBI")
                    standardLMFile += "LM_G16B.lm";
                if (prodCode.Substring(1, 5) == "32BBI" || prodCode.Substring(1, 5) == "32DBI")
                    standardLMFile += "LM_G32B.lm";
            }
            return standardLMFile;
        }

        /// <summary>
        /// Matches the same patterns as getStandardLMFile. In LMDISPO mode the two-digit size is
        /// multiplied by 1000, so "16" gives 16000. Otherwise the T codes follow that rule and the
        /// B codes get half, so "32BBI" gives 16000. With no match the result is 0, and a code
        /// shorter than six characters makes Substring throw.
        /// </summary>
        private int getReqNoOfReadings()
        {
            string prodCode = refObject.objLittleMasterDevice.getProductCode();
            int readings = 0;
            if (Constants.LMDISPO)
            {
                if (prodCode.Substring(1, 2) == "04")
                    readings = 4000;

                if (prodCode.Substring(1, 2) == "08")
                    readings = 8000;

                if (prodCode.Substring(1, 2) == "16")
                    readings = 16000;

                if (prodCode.Substring(1, 2) == "32")
                    readings = 32000;
            }
            else
            {
                if (prodCode.Substring(1, 5) == "04BTI" || prodCode.Substring(1, 5) == "04DTI")
                    readings = 4000;
                if (prodCode.Substring(1, 5) == "08BTI" || prodCode.Substring(1, 5) == "08DTI")
                    readings = 8000;
                if (prodCode.Substring(1, 5) == "16BTI" || prodCode.Substring(1, 5) == "16DTI")
                    readings = 16000;
                if (prodCode.Substring(1, 5) == "32BTI" || prodCode.Substring(1, 5) == "32DTI")
                    readings = 32000;
                if (prodCode.Substring(1, 5) == "04BBI" || prodCode.Substring(1, 5) == "04DBI")
                    readings = 2000;
                if (prodCode.Substring(1, 5) == "08BBI" || prodCode.Substring(1, 5) == "08DBI")
                    readings = 4000;
                if (prodCode.Substring(1, 5) == "16BBI" || prodCode.Substring(1, 5) == "16DBI")
                    readings = 8000;
                if (prodCode.Substring(1, 5) == "32BBI" || prodCode.Substring(1, 5) == "32DBI")
                    readings = 16000;
            }
            return readings;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a group box holding the label and both buttons, wires the two click handlers
        /// and the empty Load handler, and loads the window icon from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RampTest));
            this.groupBoxLMDispo = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDownloadData = new System.Windows.Forms.Button();
            this.btnRampTestStart = new System.Windows.Forms.Button();
            this.groupBoxLMDispo.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxLMDispo
            // 
            this.groupBoxLMDispo.Controls.Add(this.label1);
            this.groupBoxLMDispo.Controls.Add(this.btnDownloadData);
            this.groupBoxLMDispo.Controls.Add(this.btnRampTestStart);
            this.groupBoxLMDispo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxLMDispo.Location = new System.Drawing.Point(12, 12);
            this.groupBoxLMDispo.Name = "groupBoxLMDispo";
            this.groupBoxLMDispo.Size = new System.Drawing.Size(268, 135);
            this.groupBoxLMDispo.TabIndex = 0;
            this.groupBoxLMDispo.TabStop = false;
            this.groupBoxLMDispo.Text = "LMDispo";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "PCB ID NO :";
            // 
            // btnDownloadData
            // 
            this.btnDownloadData.Location = new System.Drawing.Point(32, 88);
            this.btnDownloadData.Name = "btnDownloadData";
            this.btnDownloadData.Size = new System.Drawing.Size(201, 23);
            this.btnDownloadData.TabIndex = 2;
            this.btnDownloadData.Text = "Download Data";
            this.btnDownloadData.UseVisualStyleBackColor = true;
            this.btnDownloadData.Click += new System.EventHandler(this.btnDownloadData_Click);
            // 
            // btnRampTestStart
            // 
            this.btnRampTestStart.Location = new System.Drawing.Point(32, 28);
            this.btnRampTestStart.Name = "btnRampTestStart";
            this.btnRampTestStart.Size = new System.Drawing.Size(201, 23);
            this.btnRampTestStart.TabIndex = 1;
            this.btnRampTestStart.Text = "Ramp Test Start";
            this.btnRampTestStart.UseVisualStyleBackColor = true;
            this.btnRampTestStart.Click += new System.EventHandler(this.btnRampTestStart_Click);
            // 
            // RampTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 173);
            this.Controls.Add(this.groupBoxLMDispo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RampTest";
            this.Text = "RampTest";
            this.Load += new System.EventHandler(this.RampTest_Load);
            this.groupBoxLMDispo.ResumeLayout(false);
            this.groupBoxLMDispo.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
