namespace LMView
{
    partial class GenerateTestReport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnRampTestReport = new System.Windows.Forms.Button();
            this.btn7dayTestReport = new System.Windows.Forms.Button();
            this.btnNormalBatchTestReport = new System.Windows.Forms.Button();
            this.btnCalibrationTestReport = new System.Windows.Forms.Button();
            this.btnPcbTestReport = new System.Windows.Forms.Button();
            this.label60 = new System.Windows.Forms.Label();
            this.btnAllReports = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnRampTestReport
            // 
            this.btnRampTestReport.BackColor = System.Drawing.Color.Black;
            this.btnRampTestReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRampTestReport.ForeColor = System.Drawing.Color.White;
            this.btnRampTestReport.Location = new System.Drawing.Point(65, 225);
            this.btnRampTestReport.Name = "btnRampTestReport";
            this.btnRampTestReport.Size = new System.Drawing.Size(501, 48);
            this.btnRampTestReport.TabIndex = 82;
            this.btnRampTestReport.Text = "Generate Ramp Test";
            this.btnRampTestReport.UseVisualStyleBackColor = false;
            this.btnRampTestReport.Click += new System.EventHandler(this.btnRampTestReport_Click);
            // 
            // btn7dayTestReport
            // 
            this.btn7dayTestReport.BackColor = System.Drawing.Color.Black;
            this.btn7dayTestReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn7dayTestReport.ForeColor = System.Drawing.Color.White;
            this.btn7dayTestReport.Location = new System.Drawing.Point(65, 279);
            this.btn7dayTestReport.Name = "btn7dayTestReport";
            this.btn7dayTestReport.Size = new System.Drawing.Size(501, 48);
            this.btn7dayTestReport.TabIndex = 83;
            this.btn7dayTestReport.Text = "Generate 7 Day Test";
            this.btn7dayTestReport.UseVisualStyleBackColor = false;
            this.btn7dayTestReport.Click += new System.EventHandler(this.btn7dayTestReport_Click);
            // 
            // btnNormalBatchTestReport
            // 
            this.btnNormalBatchTestReport.BackColor = System.Drawing.Color.Black;
            this.btnNormalBatchTestReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNormalBatchTestReport.ForeColor = System.Drawing.Color.White;
            this.btnNormalBatchTestReport.Location = new System.Drawing.Point(65, 337);
            this.btnNormalBatchTestReport.Name = "btnNormalBatchTestReport";
            this.btnNormalBatchTestReport.Size = new System.Drawing.Size(501, 48);
            this.btnNormalBatchTestReport.TabIndex = 84;
            this.btnNormalBatchTestReport.Text = "Generate Normal Batch Report";
            this.btnNormalBatchTestReport.UseVisualStyleBackColor = false;
            this.btnNormalBatchTestReport.Click += new System.EventHandler(this.btnNormalBatchTestReport_Click);
            // 
            // btnCalibrationTestReport
            // 
            this.btnCalibrationTestReport.BackColor = System.Drawing.Color.Black;
            this.btnCalibrationTestReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalibrationTestReport.ForeColor = System.Drawing.Color.White;
            this.btnCalibrationTestReport.Location = new System.Drawing.Point(65, 171);
            this.btnCalibrationTestReport.Name = "btnCalibrationTestReport";
            this.btnCalibrationTestReport.Size = new System.Drawing.Size(501, 48);
            this.btnCalibrationTestReport.TabIndex = 85;
            this.btnCalibrationTestReport.Text = "Generate Calibration Report";
            this.btnCalibrationTestReport.UseVisualStyleBackColor = false;
            this.btnCalibrationTestReport.Click += new System.EventHandler(this.btnCalibrationTestReport_Click);
            // 
            // btnPcbTestReport
            // 
            this.btnPcbTestReport.BackColor = System.Drawing.Color.Black;
            this.btnPcbTestReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPcbTestReport.ForeColor = System.Drawing.Color.White;
            this.btnPcbTestReport.Location = new System.Drawing.Point(65, 117);
            this.btnPcbTestReport.Name = "btnPcbTestReport";
            this.btnPcbTestReport.Size = new System.Drawing.Size(501, 48);
            this.btnPcbTestReport.TabIndex = 86;
            this.btnPcbTestReport.Text = "Generate PCB Testing Report";
            this.btnPcbTestReport.UseVisualStyleBackColor = false;
            this.btnPcbTestReport.Click += new System.EventHandler(this.btnPcbTestReport_Click);
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label60.ForeColor = System.Drawing.Color.Black;
            this.label60.Location = new System.Drawing.Point(252, 9);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(135, 37);
            this.label60.TabIndex = 91;
            this.label60.Text = "Reports";
            // 
            // btnAllReports
            // 
            this.btnAllReports.BackColor = System.Drawing.Color.Black;
            this.btnAllReports.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAllReports.ForeColor = System.Drawing.Color.White;
            this.btnAllReports.Location = new System.Drawing.Point(65, 61);
            this.btnAllReports.Name = "btnAllReports";
            this.btnAllReports.Size = new System.Drawing.Size(501, 48);
            this.btnAllReports.TabIndex = 92;
            this.btnAllReports.Text = "All Reports";
            this.btnAllReports.UseVisualStyleBackColor = false;
            this.btnAllReports.Visible = false;
            this.btnAllReports.Click += new System.EventHandler(this.btnAllReports_Click);
            // 
            // GenerateTestReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(633, 397);
            this.Controls.Add(this.btnAllReports);
            this.Controls.Add(this.label60);
            this.Controls.Add(this.btnPcbTestReport);
            this.Controls.Add(this.btnCalibrationTestReport);
            this.Controls.Add(this.btnNormalBatchTestReport);
            this.Controls.Add(this.btn7dayTestReport);
            this.Controls.Add(this.btnRampTestReport);
            this.Name = "GenerateTestReport";
            this.Text = "GrnerateReport";
            this.Load += new System.EventHandler(this.GenerateTestReport_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnRampTestReport;
        private System.Windows.Forms.Button btn7dayTestReport;
        private System.Windows.Forms.Button btnNormalBatchTestReport;
        private System.Windows.Forms.Button btnCalibrationTestReport;
        private System.Windows.Forms.Button btnPcbTestReport;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Button btnAllReports;
    }
}
