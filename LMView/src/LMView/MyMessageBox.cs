/*
 * Shows a custom borderless message box over the main window, modal or not, and reports which
 * button closed it. Each ShowBox call builds a new form and stores it in the static newMessageBox.
 * It then fills in the title, text and optional icon, lets ButtonStatements add the buttons for
 * the chosen set, and blocks in ShowDialog. The buttons' static click handlers write a
 * DialogResult into the shared static MyReturnButton and close newMessageBox, and ShowBox then
 * returns that value. Because the form and its buttons live in static fields, only one box is
 * tracked at a time, and each new box replaces the previous reference.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace LMView     
{
    /// <summary>
    /// The designer lays out a title bar image, an icon slot and a message panel; the buttons are
    /// created in code on each call instead.
    /// </summary>
    public class MyMessageBox : Form
    {
        /// <summary>
        /// Picks the button set ButtonStatements adds; each value maps to one fixed group with a
        /// fixed left-to-right layout.
        /// </summary>
        public enum MyMessageButtons { AbortRetryIgnore, OK, OKCancel, RetryCancel, YesNo, YesNoCancel, ContinueCancel, StopBatch }
        /// <summary>
        /// Only Error, Information, Warning, Help and Question get an image, and only in the
        /// four-argument ShowBox overload.
        /// </summary>
        public enum MyMessageIcon { Error, Explorer, Find, Information, Mail, Media, Print, Question, RecycleBinEmpty, RecycleBinFull, Stop, User, Warning, Help }
        /// <summary>
        /// The box the click handlers close; every Show or ShowBox call overwrites it, so a handler
        /// acts on the most recently created box.
        /// </summary>
        static MyMessageBox newMessageBox = null;
        public Timer msgTimer;
        static string Button_id;
        int disposeFormTimer;
        //static Buttons
        static Button btnOK;
        static Button btnAbort;
        static Button btnRetry;
        static Button btnContinue;
        static Button btnIgnore;
        static Button btnCancel;
        static Button btnYes;
        static Button btnNo;
        static Button btnStopBatch;
        static Button btnStopDownloadBatch;
        /// <summary>
        /// A click handler sets this just before closing the box, and ShowBox reads it once
        /// ShowDialog returns.
        /// </summary>
        static DialogResult MyReturnButton;

        /// <summary>
        /// Runs the designer setup only; buttons are added afterwards by ButtonStatements through
        /// the static newMessageBox, not here.
        /// </summary>
        public MyMessageBox()
        {
            this.InitializeComponent();
        } 

        /// <summary>
        /// Modal with the message only: no title, icon or buttons are set, and the return is
        /// whatever MyReturnButton holds once ShowDialog returns.
        /// </summary>
        public static  DialogResult ShowBox(string txtMessage)
        {
            newMessageBox = new MyMessageBox();
            newMessageBox.lblMessage.Text = txtMessage;
            newMessageBox.ShowDialog(refObject.lmView);
            return MyReturnButton;
        }

        public static DialogResult ShowBox(string txtMessage, string txtTitle)
        {
            newMessageBox = new MyMessageBox();
            newMessageBox.lblTitle.Text = txtTitle;
            newMessageBox.lblMessage.Text = txtMessage;
            newMessageBox.ShowDialog(refObject.lmView);
            return MyReturnButton;
        }

        /// <summary>
        /// Non-modal, so Show returns at once. The caller gets the form itself rather than a
        /// result, and MyReturnButton is not read here.
        /// </summary>
        public static MyMessageBox Show(string txtMessage, string txtTitle)
        {
            newMessageBox = new MyMessageBox();
            newMessageBox.lblTitle.Text = txtTitle;
            newMessageBox.lblMessage.Text = txtMessage;
            newMessageBox.Show(refObject.lmView);
            return newMessageBox;
        }

        /// <summary>
        /// Like the four-argument overload, but the icon slot stays empty.
        /// </summary>
        public static  DialogResult ShowBox(string txtMessage,string txtTitle, MyMessageButtons MButtons)
        {
            newMessageBox = new MyMessageBox();
            newMessageBox.lblTitle.Text = txtTitle;
            newMessageBox.lblMessage.Text = txtMessage;
            ButtonStatements(MButtons);
            newMessageBox.ShowDialog(refObject.lmView);
            return MyReturnButton;
        }

        /// <summary>
        /// The only overload that adds an icon. Help and Question share one image, and
        /// icon values without a branch leave the picture empty.
        /// </summary>
        public static  DialogResult ShowBox(string txtMessage,string txtTitle,MyMessageButtons MButtons,MyMessageIcon errorType)
        {
            newMessageBox = new MyMessageBox();
            newMessageBox.lblTitle.Text = txtTitle;
            newMessageBox.lblMessage.Text = txtMessage;

            if (errorType == MyMessageIcon.Error)
                newMessageBox.pictureBox.Image = (global::LMView.Properties.Resources.Error);
            if (errorType == MyMessageIcon.Information)
                newMessageBox.pictureBox.Image = (global::LMView.Properties.Resources.Info);
            if (errorType == MyMessageIcon.Warning)
                newMessageBox.pictureBox.Image = (global::LMView.Properties.Resources.Warning);
            if (errorType == MyMessageIcon.Help)
                newMessageBox.pictureBox.Image = (global::LMView.Properties.Resources.Helpmsg);
            if (errorType == MyMessageIcon.Question)
                newMessageBox.pictureBox.Image = (global::LMView.Properties.Resources.Helpmsg);
            
            // Buttons must be added before ShowDialog, which blocks until a handler closes the
            // box.
            ButtonStatements(MButtons);
            newMessageBox.ShowDialog(refObject.lmView);
            
            return MyReturnButton;
        }

        /// <summary>
        /// Adds one button set to newMessageBox, so a box must already be stored there. Every
        /// button sits at y 115 and is 74 wide, with left edges at 154, 234 and 314, which
        /// right-aligns the group in the 400-wide client area. For YesNoCancel, Yes goes to 154, No
        /// to 234 and Cancel to 314, ending at 388. Smaller sets drop the leftmost slots, so OK
        /// alone sits at 314.
        /// </summary>
        static void ButtonStatements(MyMessageButtons MButtons)
        {
            if (MButtons == MyMessageButtons.AbortRetryIgnore)
            {
                ShowIgnoreButton();
                ShowRetryButton();
                ShowAbortButton();
            }
            if (MButtons == MyMessageButtons.OK)
            {
                ShowOKButton(MButtons);

            }
            if (MButtons == MyMessageButtons.OKCancel)
            {
                ShowCancelButton();
                ShowOKButton(MButtons);
            }
            if (MButtons == MyMessageButtons.RetryCancel)
            {
                ShowCancelButton();
                ShowRetryButton();
            }
            if (MButtons == MyMessageButtons.YesNo)
            {
                ShowNoButton(MButtons );
                ShowYesButton(MButtons);
            }
            if (MButtons == MyMessageButtons.YesNoCancel)
            {
                ShowCancelButton();
                ShowNoButton(MButtons);
                ShowYesButton(MButtons);
            }
            // StopBatch adds three buttons, including its own Cancel.
            if (MButtons == MyMessageButtons.StopBatch)
            {
                showStopBatchButton();
            }
            // ContinueCancel relies on ShowContinueButton, which adds Cancel as well.
            if (MButtons == MyMessageButtons.ContinueCancel)
            {
                ShowContinueButton();
            }
        }

        private void MyMessageBox_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fills the whole form with a vertical gradient, from the border colour at the top to a
        /// near-white at the bottom, then draws a 1-pixel border. The rectangle is one pixel
        /// smaller than Width and Height so the right and bottom lines land inside the form; for a
        /// 400x152 form it spans x 0..399 and y 0..151.
        /// </summary>
        private void MyMessageBox_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.Color.FromArgb(96, 155, 173), 1);
            System.Drawing.Rectangle r = new System.Drawing.Rectangle(0, 0, this.Width - 1, this.Height - 1);
            System.Drawing.Drawing2D.LinearGradientBrush af = new System.Drawing.Drawing2D.LinearGradientBrush(r, System.Drawing.Color.FromArgb(96, 155, 173), System.Drawing.Color.FromArgb(245, 251, 251), System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            g.FillRectangle(af, r);
            g.DrawRectangle(p, r);
        }

        /// <summary>
        /// OK is placed by its set: at 314 when alone, and at 234 when Cancel takes 314.
        /// </summary>
        static void ShowOKButton(MyMessageButtons MyButtons)
        {
            btnOK = new Button();
            if (MyButtons ==MyMessageButtons.OK) btnOK.Location = new Point(314, 115);
            if (MyButtons == MyMessageButtons.OKCancel) btnOK.Location = new Point(234, 115);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(74, 25);
            btnOK.TabIndex = 5;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            newMessageBox.Controls.Add(btnOK);
        }

        static void ShowAbortButton()
        {
            btnAbort = new Button();
            btnAbort.Location = new Point( 154, 115);
            btnAbort.Text = "Abort";
            btnAbort.Size = new System.Drawing.Size(74, 25);
            btnAbort.UseVisualStyleBackColor = true;
            btnAbort.Click += new EventHandler(btnAbort_Click);
            newMessageBox.Controls.Add(btnAbort);
        }

        static void ShowRetryButton()
        {
            btnRetry = new Button();
            btnRetry.Location = new Point( 234, 115);
            btnRetry.Name = "btnRetry";
            btnRetry.Size = new System.Drawing.Size(74, 25);
            btnRetry.TabIndex = 1;
            btnRetry.Text = "Retry";
            btnRetry.UseVisualStyleBackColor = true;
            btnRetry.Click += new EventHandler(btnRetry_Click);
            newMessageBox.Controls.Add(btnRetry);
        }

        static void ShowIgnoreButton()
        {
            btnIgnore = new Button();
            btnIgnore.Location = new Point(314, 115);
            btnIgnore.Name = "btnIgnore";
            btnIgnore.Size = new System.Drawing.Size(74, 25);
            btnIgnore.TabIndex = 1;
            btnIgnore.Text = "Ignore";
            btnIgnore.UseVisualStyleBackColor = true;
            btnIgnore.Click += new EventHandler(btnIgnore_Click );
            newMessageBox.Controls.Add(btnIgnore);
        }

        static void ShowCancelButton()
        {
            btnCancel = new Button();
            btnCancel.Location = new Point(314, 115);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(74, 25);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            newMessageBox.Controls.Add(btnCancel);
        }

        /// <summary>
        /// Yes moves one slot left (from 234 to 154) when Cancel takes the rightmost slot and No
        /// moves to 234.
        /// </summary>
        static void ShowYesButton(MyMessageButtons MButtons)
        {
            btnYes = new Button();
            if(MButtons ==MyMessageButtons.YesNo) btnYes.Location = new Point(234, 115);
            if(MButtons == MyMessageButtons.YesNoCancel) btnYes.Location = new Point(154, 115);
            btnYes.Name = "btnYes";
            btnYes.Size = new System.Drawing.Size(74, 25);
            btnYes.TabIndex = 1;
            btnYes.Text = "Yes";
            btnYes.UseVisualStyleBackColor = true;
            btnYes.Click += new EventHandler(btnYes_Click);
            newMessageBox.Controls.Add(btnYes);
        }

        static void ShowNoButton(MyMessageButtons  MButtons)
        {
            btnNo = new Button();
            if (MButtons ==MyMessageButtons.YesNo) btnNo.Location = new Point(314, 115);
            if (MButtons == MyMessageButtons.YesNoCancel) btnNo.Location = new Point(234, 115);
            btnNo.Name = "btnNo";
            btnNo.Size = new System.Drawing.Size(74, 25);
            btnNo.TabIndex = 1;
            btnNo.Text = "No";
            btnNo.UseVisualStyleBackColor = true;
            btnNo.Click += new EventHandler(btnNo_Click );
            newMessageBox.Controls.Add(btnNo);
        }

        /// <summary>
        /// Builds three buttons in one row, each 6 pixels apart: Stop Batch at 88 (ending at 162),
        /// the 140-wide Stop &amp;&amp; Download Batch at 168 (ending at 308), and Cancel at 314.
        /// btnCancel is reassigned here, the same field ShowCancelButton uses.
        /// </summary>
        static void showStopBatchButton()
        {
            btnStopBatch = new Button();            
            btnStopBatch.Location = new Point(88, 115);
            btnStopBatch.Name = "btnStopBatch";            
            btnStopBatch.Size = new System.Drawing.Size(74, 25);
            btnStopBatch.TabIndex = 1;
            btnStopBatch.Text = "Stop Batch";
            btnStopBatch.UseVisualStyleBackColor = true;
            btnStopBatch.Click += new EventHandler(btnStopBatch_Click);
            newMessageBox.Controls.Add(btnStopBatch);

            btnStopDownloadBatch = new Button();
            btnStopDownloadBatch.Location = new Point(168, 115);
            btnStopDownloadBatch.Name = "btnStopDownloadBatch";
            btnStopDownloadBatch.Size = new System.Drawing.Size(140, 25);
            btnStopDownloadBatch.TabIndex = 1;
            // A doubled ampersand shows as one literal & on the button instead of marking a
            // mnemonic key.
            btnStopDownloadBatch.Text = "Stop && Download Batch";
            btnStopDownloadBatch.UseVisualStyleBackColor = true;
            btnStopDownloadBatch.Click += new EventHandler(btnStopDownloadBatch_Click);
            newMessageBox.Controls.Add(btnStopDownloadBatch);

            btnCancel = new Button();
            btnCancel.Location = new Point(314, 115);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(74, 25);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            newMessageBox.Controls.Add(btnCancel);
        }

        /// <summary>
        /// Continue goes at 88 and Cancel at 314, leaving the middle slots empty; Cancel is built
        /// the same way as in ShowCancelButton.
        /// </summary>
        static void ShowContinueButton()
        {
            btnContinue = new Button();
            btnContinue.Location = new Point(88, 115);
            btnContinue.Name = "btnContinue";
            btnContinue.Size = new System.Drawing.Size(74, 25);
            btnContinue.TabIndex = 1;
            btnContinue.Text = "Continue";
            btnContinue.UseVisualStyleBackColor = true;
            btnContinue.Click += new EventHandler(btnContinue_Click);
            newMessageBox.Controls.Add(btnContinue);

            btnCancel = new Button();
            btnCancel.Location = new Point(314, 115);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(74, 25);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            newMessageBox.Controls.Add(btnCancel);
        }

        
        /// <summary>
        /// Each handler stores the result before Close, because closing ends ShowDialog and
        /// ShowBox then returns MyReturnButton at once. (Disposing the box instead would end it
        /// too, but under Mono it leaves the owner window disabled.)
        /// </summary>
        static void btnOK_Click(object sender, EventArgs e)
        {
            MyReturnButton = System.Windows.Forms.DialogResult.OK;
            newMessageBox.Close();
        }

        static void btnAbort_Click(object sender, EventArgs e)
        {
            MyReturnButton = System.Windows.Forms.DialogResult.Abort;
            newMessageBox.Close();
        }

        static void btnRetry_Click(object sender, EventArgs e)
        {
            MyReturnButton = System.Windows.Forms.DialogResult.Retry;
            newMessageBox.Close();
        }

        /// <summary>
        /// Continue reports OK, so callers of the ContinueCancel set test for OK versus Cancel.
        /// </summary>
        static void btnContinue_Click(object sender, EventArgs e)
        {
            MyReturnButton = System.Windows.Forms.DialogResult.OK;
            newMessageBox.Close();
        }

        static void btnIgnore_Click(object sender, EventArgs e )
        {
            MyReturnButton = System.Windows.Forms.DialogResult.Ignore;
            newMessageBox.Close();
        }

        static void btnCancel_Click(object sender, EventArgs e)
        {
            MyReturnButton = System.Windows.Forms.DialogResult.Cancel;
            newMessageBox.Close();
        }

        static void btnYes_Click(object sender, EventArgs e)
        {
            MyReturnButton = System.Windows.Forms.DialogResult.Yes;
            newMessageBox.Close();
        }

        static void btnNo_Click(object sender, EventArgs e)
        {
            MyReturnButton = System.Windows.Forms.DialogResult.No;
            newMessageBox.Close();
        }

        /// <summary>
        /// The batch set reuses standard results: Stop Batch gives Abort, Stop &amp;&amp; Download
        /// Batch gives Retry, and Cancel gives Cancel. Callers tell the three apart by these
        /// values.
        /// </summary>
        static void btnStopBatch_Click(object sender, EventArgs e)
        {
            MyReturnButton = System.Windows.Forms.DialogResult.Abort;
            newMessageBox.Close();
        }

        static void btnStopDownloadBatch_Click(object sender, EventArgs e)
        {
            MyReturnButton = System.Windows.Forms.DialogResult.Retry;
            newMessageBox.Close();
        }

        /// <summary>
        /// Designer-style disposal: releases the components container only when disposing is true
        /// and it exists, then lets Form free its controls, including the buttons added at run
        /// time.
        /// </summary>
        protected override void Dispose(bool disposing)
        { 
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Borderless layout with the control box turned off, so the window has no close button of
        /// its own. A 410x25 title_bar image spans the top, with the white title label drawn over
        /// it. The 58x58 icon slot sits at (6,40), beside a 318x68 panel that holds the message
        /// label docked to fill it. The form opens centred on screen at 95% opacity and stays out
        /// of the taskbar.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTimer = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTimer
            // 
            this.lblTimer.AutoSize = true;
            this.lblTimer.BackColor = System.Drawing.Color.Transparent;
            this.lblTimer.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTimer.Location = new System.Drawing.Point(9, 120);
            this.lblTimer.Name = "lblTimer";
            this.lblTimer.Size = new System.Drawing.Size(0, 16);
            this.lblTimer.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.lblMessage);
            this.panel1.Location = new System.Drawing.Point(70, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(318, 68);
            this.panel1.TabIndex = 6;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new System.Drawing.Point(0, 0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(0, 13);
            this.lblMessage.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(12, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(0, 16);
            this.lblTitle.TabIndex = 8;
            // 
            // pictureBox
            // 
            this.pictureBox.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox.ErrorImage = null;
            this.pictureBox.InitialImage = null;
            this.pictureBox.Location = new System.Drawing.Point(6, 40);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(58, 58);
            this.pictureBox.TabIndex = 1;
            this.pictureBox.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::LMView.Properties.Resources.title_bar;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(410, 25);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // MyMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(400, 152);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblTimer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MyMessageBox";
            this.Opacity = 0.95;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MyMessageBox";
            this.Load += new System.EventHandler(this.MyMessageBox_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MyMessageBox_Paint);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Public, unlike the other labels, so code outside the class can write into it; it sits at
        /// (9,120), left of the button row.
        /// </summary>
        public Label lblTimer;
        private Panel panel1;
        private System.ComponentModel.IContainer components = null;
        private Label lblMessage;
        private Label lblTitle;
        /// <summary>
        /// Icon slot filled by the four-argument ShowBox; pictureBox1 holds the title bar image.
        /// </summary>
        private PictureBox pictureBox;
        private PictureBox pictureBox1;
    }
}
