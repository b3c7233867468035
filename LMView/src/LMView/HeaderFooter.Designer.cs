namespace LMView
{
    partial class HeaderFooter
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx = new DevComponents.DotNetBar.PanelEx();
            this.gBoxHeader = new System.Windows.Forms.GroupBox();
            this.btnLoadImage = new System.Windows.Forms.Button();
            this.picboxHeader = new System.Windows.Forms.PictureBox();
            this.rbtnFixedHeader = new System.Windows.Forms.RadioButton();
            this.rbtnImageHeader = new System.Windows.Forms.RadioButton();
            this.gBoxFooter = new System.Windows.Forms.GroupBox();
            this.rbtnFixedFooterWithReportGenInfo = new System.Windows.Forms.RadioButton();
            this.rbtnFixedFooter = new System.Windows.Forms.RadioButton();
            this.rbtnCustomFooter = new System.Windows.Forms.RadioButton();
            this.rtxtboxFooter = new System.Windows.Forms.RichTextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSet = new System.Windows.Forms.Button();
            this.styleManager = new DevComponents.DotNetBar.StyleManager(this.components);
            this.cmbReportInfoOn = new System.Windows.Forms.ComboBox();
            this.panelEx.SuspendLayout();
            this.gBoxHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picboxHeader)).BeginInit();
            this.gBoxFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx
            // 
            this.panelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx.Controls.Add(this.gBoxHeader);
            this.panelEx.Controls.Add(this.gBoxFooter);
            this.panelEx.Controls.Add(this.btnCancel);
            this.panelEx.Controls.Add(this.btnSet);
            this.panelEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx.Location = new System.Drawing.Point(0, 0);
            this.panelEx.Name = "panelEx";
            this.panelEx.Size = new System.Drawing.Size(788, 380);
            this.panelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx.Style.GradientAngle = 90;
            this.panelEx.TabIndex = 0;
            // 
            // gBoxHeader
            // 
            this.gBoxHeader.Controls.Add(this.btnLoadImage);
            this.gBoxHeader.Controls.Add(this.picboxHeader);
            this.gBoxHeader.Controls.Add(this.rbtnFixedHeader);
            this.gBoxHeader.Controls.Add(this.rbtnImageHeader);
            this.gBoxHeader.Location = new System.Drawing.Point(19, 17);
            this.gBoxHeader.Name = "gBoxHeader";
            this.gBoxHeader.Size = new System.Drawing.Size(750, 171);
            this.gBoxHeader.TabIndex = 10;
            this.gBoxHeader.TabStop = false;
            this.gBoxHeader.Text = "Header ";
            // 
            // btnLoadImage
            // 
            this.btnLoadImage.Location = new System.Drawing.Point(630, 138);
            this.btnLoadImage.Name = "btnLoadImage";
            this.btnLoadImage.Size = new System.Drawing.Size(100, 23);
            this.btnLoadImage.TabIndex = 3;
            this.btnLoadImage.Text = "Load Image";
            this.btnLoadImage.UseVisualStyleBackColor = true;
            this.btnLoadImage.Click += new System.EventHandler(this.btnLoadImage_Click);
            // 
            // picboxHeader
            // 
            this.picboxHeader.Location = new System.Drawing.Point(20, 40);
            this.picboxHeader.Name = "picboxHeader";
            this.picboxHeader.Size = new System.Drawing.Size(710, 90);
            this.picboxHeader.TabIndex = 2;
            this.picboxHeader.TabStop = false;
            // 
            // rbtnFixedHeader
            // 
            this.rbtnFixedHeader.AutoSize = true;
            this.rbtnFixedHeader.Checked = true;
            this.rbtnFixedHeader.Location = new System.Drawing.Point(106, 15);
            this.rbtnFixedHeader.Name = "rbtnFixedHeader";
            this.rbtnFixedHeader.Size = new System.Drawing.Size(88, 17);
            this.rbtnFixedHeader.TabIndex = 1;
            this.rbtnFixedHeader.TabStop = true;
            this.rbtnFixedHeader.Text = "Fixed Header";
            this.rbtnFixedHeader.UseVisualStyleBackColor = true;
            // 
            // rbtnImageHeader
            // 
            this.rbtnImageHeader.AutoSize = true;
            this.rbtnImageHeader.Location = new System.Drawing.Point(548, 15);
            this.rbtnImageHeader.Name = "rbtnImageHeader";
            this.rbtnImageHeader.Size = new System.Drawing.Size(92, 17);
            this.rbtnImageHeader.TabIndex = 0;
            this.rbtnImageHeader.Text = "Image Header";
            this.rbtnImageHeader.UseVisualStyleBackColor = true;
            this.rbtnImageHeader.CheckedChanged += new System.EventHandler(this.rbtnImageHeader_CheckedChanged);
            // 
            // gBoxFooter
            // 
            this.gBoxFooter.Controls.Add(this.cmbReportInfoOn);
            this.gBoxFooter.Controls.Add(this.rbtnFixedFooterWithReportGenInfo);
            this.gBoxFooter.Controls.Add(this.rbtnFixedFooter);
            this.gBoxFooter.Controls.Add(this.rbtnCustomFooter);
            this.gBoxFooter.Controls.Add(this.rtxtboxFooter);
            this.gBoxFooter.Location = new System.Drawing.Point(19, 194);
            this.gBoxFooter.Name = "gBoxFooter";
            this.gBoxFooter.Size = new System.Drawing.Size(750, 137);
            this.gBoxFooter.TabIndex = 9;
            this.gBoxFooter.TabStop = false;
            this.gBoxFooter.Text = "Footer ";
            // 
            // rbtnFixedFooterWithReportGenInfo
            // 
            this.rbtnFixedFooterWithReportGenInfo.AutoSize = true;
            this.rbtnFixedFooterWithReportGenInfo.Checked = true;
            this.rbtnFixedFooterWithReportGenInfo.Location = new System.Drawing.Point(246, 19);
            this.rbtnFixedFooterWithReportGenInfo.Name = "rbtnFixedFooterWithReportGenInfo";
            this.rbtnFixedFooterWithReportGenInfo.Size = new System.Drawing.Size(182, 17);
            this.rbtnFixedFooterWithReportGenInfo.TabIndex = 6;
            this.rbtnFixedFooterWithReportGenInfo.TabStop = true;
            this.rbtnFixedFooterWithReportGenInfo.Text = "Fixed Footer With Report Info on ";
            this.rbtnFixedFooterWithReportGenInfo.UseVisualStyleBackColor = true;
            // 
            // rbtnFixedFooter
            // 
            this.rbtnFixedFooter.AutoSize = true;
            this.rbtnFixedFooter.Checked = true;
            this.rbtnFixedFooter.Location = new System.Drawing.Point(111, 19);
            this.rbtnFixedFooter.Name = "rbtnFixedFooter";
            this.rbtnFixedFooter.Size = new System.Drawing.Size(83, 17);
            this.rbtnFixedFooter.TabIndex = 4;
            this.rbtnFixedFooter.TabStop = true;
            this.rbtnFixedFooter.Text = "Fixed Footer";
            this.rbtnFixedFooter.UseVisualStyleBackColor = true;
            // 
            // rbtnCustomFooter
            // 
            this.rbtnCustomFooter.AutoSize = true;
            this.rbtnCustomFooter.Location = new System.Drawing.Point(547, 19);
            this.rbtnCustomFooter.Name = "rbtnCustomFooter";
            this.rbtnCustomFooter.Size = new System.Drawing.Size(93, 17);
            this.rbtnCustomFooter.TabIndex = 3;
            this.rbtnCustomFooter.Text = "Custom Footer";
            this.rbtnCustomFooter.UseVisualStyleBackColor = true;
            this.rbtnCustomFooter.CheckedChanged += new System.EventHandler(this.rbtnCustomFooter_CheckedChanged);
            // 
            // rtxtboxFooter
            // 
            this.rtxtboxFooter.Location = new System.Drawing.Point(20, 42);
            this.rtxtboxFooter.Name = "rtxtboxFooter";
            this.rtxtboxFooter.Size = new System.Drawing.Size(710, 78);
            this.rtxtboxFooter.TabIndex = 2;
            this.rtxtboxFooter.Text = "";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(649, 344);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSet
            // 
            this.btnSet.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSet.Location = new System.Drawing.Point(39, 344);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(100, 23);
            this.btnSet.TabIndex = 7;
            this.btnSet.Text = "Set";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // styleManager
            // 
            this.styleManager.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2007Blue;
            // 
            // cmbReportInfoOn
            // 
            this.cmbReportInfoOn.FormattingEnabled = true;
            this.cmbReportInfoOn.Items.AddRange(new object[] {
            "All",
            "LastPage"});
            this.cmbReportInfoOn.Location = new System.Drawing.Point(425, 18);
            this.cmbReportInfoOn.Name = "cmbReportInfoOn";
            this.cmbReportInfoOn.Size = new System.Drawing.Size(78, 21);
            this.cmbReportInfoOn.TabIndex = 7;
            // 
            // HeaderFooter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(788, 380);
            this.Controls.Add(this.panelEx);
            this.Name = "HeaderFooter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Header Footer";
            this.Load += new System.EventHandler(this.HeaderFooter_Load);
            this.panelEx.ResumeLayout(false);
            this.gBoxHeader.ResumeLayout(false);
            this.gBoxHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picboxHeader)).EndInit();
            this.gBoxFooter.ResumeLayout(false);
            this.gBoxFooter.PerformLayout();
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.PanelEx panelEx;
        private System.Windows.Forms.GroupBox gBoxHeader;
        private System.Windows.Forms.GroupBox gBoxFooter;
        private System.Windows.Forms.RichTextBox rtxtboxFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSet;
        private DevComponents.DotNetBar.StyleManager styleManager;
        private System.Windows.Forms.RadioButton rbtnFixedHeader;
        private System.Windows.Forms.RadioButton rbtnImageHeader;
        private System.Windows.Forms.Button btnLoadImage;
        private System.Windows.Forms.PictureBox picboxHeader;
        private System.Windows.Forms.RadioButton rbtnFixedFooter;
        private System.Windows.Forms.RadioButton rbtnCustomFooter;
        private System.Windows.Forms.RadioButton rbtnFixedFooterWithReportGenInfo;
        private System.Windows.Forms.ComboBox cmbReportInfoOn;
    }
}
