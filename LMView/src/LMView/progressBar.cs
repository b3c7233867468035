/*
 * Shows a borderless progress window with a caption label above one bar, chosen by the constructor
 * argument. "Download" adds a bar with range 0–100 that starts at "0 %", "Connection" adds a
 * marquee bar, and any other value leaves only the label. Both bar objects are created either way
 * and are public fields along with the label, so callers update the text and position through
 * them. InitializeComponent runs first, and its 550×245 size is replaced by 300×55 once the
 * controls are in place.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LMView
{
    public class progressBar : Form
    {
        int pos = 1;
        
         public Label progressLabel;
        public Framework.Controls.XpProgressBar downloadProgressBar;
        public ProgressBar connProgressBar;
       
        #region Constructor
        private Framework.Controls.XpProgressBar prog1;
        private System.ComponentModel.IContainer components = null;
        private Framework.Controls.XpProgressBar xpProgressBar1;
       

        /// <summary>
        /// progBar is compared exactly and with case, so a value that matches neither string still
        /// gives a working form with only the label.
        /// </summary>
        public progressBar(string progBar) 
        {
            InitializeComponent();
            progressLabel = new System.Windows.Forms.Label();
            this.downloadProgressBar = new Framework.Controls.XpProgressBar();
            connProgressBar = new ProgressBar();
            // Layout is suspended while controls are added and resumed at the end, so the form
            // lays out once.
            this.SuspendLayout();
            // 
            // progressLabel
            // 
            this.progressLabel.AutoSize = true;
            this.progressLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressLabel.Location = new System.Drawing.Point(0, 1);
            this.progressLabel.Name = "label1";
            this.progressLabel.Size = new System.Drawing.Size(300, 16);
            this.progressLabel.TabIndex = 0;
            this.progressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // This is placeholder text; callers replace it through the public progressLabel field.
            this.progressLabel.Text = "label1";
            if ((progBar == "Download") )
            {
            // 
            // downloadProgressBar
            // 
            this.downloadProgressBar.ColorBackGround = System.Drawing.Color.White;
            this.downloadProgressBar.ColorBarBorder = System.Drawing.Color.FromArgb(170, 240, 170);
            this.downloadProgressBar.ColorBarCenter = System.Drawing.Color.FromArgb(10, 150, 10);
            this.downloadProgressBar.ColorText = System.Drawing.Color.Black;
            
            this.downloadProgressBar.Font = new System.Drawing.Font("Tahoma", 10.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.downloadProgressBar.GradientStyle = Framework.Controls.GradientMode.VERTICAL;
            this.downloadProgressBar.Location = new System.Drawing.Point(0, 18);
            this.downloadProgressBar.Name = "prog1";
            // Position starts at the minimum of the 0–100 range, matching the "0 %" text set
            // below.
            this.downloadProgressBar.Position = 0;
            this.downloadProgressBar.PositionMax = 100;
            this.downloadProgressBar.PositionMin = 0;
            this.downloadProgressBar.Size = new System.Drawing.Size(295, 30);
            this.downloadProgressBar.TabIndex = 5;
            this.downloadProgressBar.Text = "0 %";
            this.Controls.Add(downloadProgressBar);
            }
            if ((progBar == "Connection"))
            {
                
                // 
                // connProgressBar
                // 
                this.connProgressBar.Location = new System.Drawing.Point(0, 18);
                this.connProgressBar.Name = "progressBar1";
               
                // Marquee style animates on its own, so the connection bar needs no position
                // updates.
                this.connProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
                this.connProgressBar.Size = new System.Drawing.Size(295, 30);
                this.connProgressBar.TabIndex = 0;
                this.Controls.Add(connProgressBar);
            }

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // This overrides the client size set in InitializeComponent; a width of 300 fits the
            // 300-pixel label and the 295-pixel bar.
            this.ClientSize = new System.Drawing.Size(300, 55);
            this.Controls.Add(this.progressLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "Progress";
            Text = "Progress";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Constructor

        private void progressBar_Load(object sender, EventArgs e)
        {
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
        /// Sets the base form properties: no border, no maximize box, white as the transparency
        /// key, and the empty Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(550, 245);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "progressBar";
            this.Text = "Progress...";
            this.TransparencyKey = System.Drawing.Color.White;
            this.Load += new System.EventHandler(this.progressBar_Load);
            this.ResumeLayout(false);

        }




  
    }
}
