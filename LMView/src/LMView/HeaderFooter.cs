/*
 * Dialog for choosing a fixed or image header and a fixed, fixed-with-report-info or custom
 * footer. The caller sets the properties before showing it, and the Load handler turns them into
 * radio, picture box and text box states. Set copies the radio choices and footer text back into
 * the properties and then closes. Cancel closes without changing them. Only the Set button carries
 * an OK dialog result. Loading an image also writes a copy of it into the application folder and
 * records that copy's path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;



namespace LMView
{
    public partial class HeaderFooter : Form
    {
        /// <summary>
        /// Custom footer text. Set keeps it only when the custom footer is chosen, and Load treats
        /// any non-empty value as a custom footer.
        /// </summary>
        private string sFooter = "";
        private string sHeader = "";
        private bool bIsFixedHeader = true;
        private bool bIsFixedFooter = true;
        /// <summary>
        /// Starts as true, so when no footer text was set, Load selects the fixed footer with
        /// report info rather than the plain fixed footer.
        /// </summary>
        private bool bIsFixedFooterWithReportInfo = true;
        private Image imgHeader = null;
        /// <summary>
        /// Path of the saved header image copy. Load treats an empty or null value as a fixed
        /// header.
        /// </summary>
        private string sImageHeaderPath = "";

        public HeaderFooter()
        {
            InitializeComponent();
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            this.IsFixedFooter = rbtnFixedFooter.Checked;
            this.IsFixedHeader = rbtnFixedHeader.Checked;
            this.IsFixedFooterWithReportInfo = rbtnFixedFooterWithReportGenInfo.Checked;
            
            // Neither fixed option checked means the custom footer is chosen. Any other choice
            // clears earlier custom text, so Load will not bring custom mode back.
            if (!IsFixedFooter && !IsFixedFooterWithReportInfo)
                sFooter = rtxtboxFooter.Text;
            else
                sFooter = "";

            if (!rbtnFixedFooterWithReportGenInfo.Checked)
                IsFixedFooterWithReportInfo = false;
            else
                IsFixedFooterWithReportInfo = true;
            
            // An unchecked fixed header means the image header was chosen, so Header takes the
            // image path. That path is still empty if no image was ever loaded.
            if (!IsFixedHeader)
                sHeader = sImageHeaderPath;
            else
                sHeader = "";

            Close();
        }

        public string Footer
        {
            set { sFooter = value; }
            get { return sFooter; }
        }

        public string Header
        {
            set { sHeader = value; }
            get { return sHeader; }
        }

        public bool IsFixedHeader
        {
            set { bIsFixedHeader = value; }
            get { return bIsFixedHeader; }
        }

        public bool IsFixedFooter
        {
            set { bIsFixedFooter = value; }
            get { return bIsFixedFooter; }
        }

        public bool IsFixedFooterWithReportInfo
        {
            set { bIsFixedFooterWithReportInfo = value; }
            get { return bIsFixedFooterWithReportInfo; }
        }

        /// <summary>
        /// Index into the combo items: 0 for All, 1 for LastPage, -1 when nothing is selected.
        /// </summary>
        public int ReportInfoOnPage
        {
            set { cmbReportInfoOn.SelectedIndex = value; }
            get { return cmbReportInfoOn.SelectedIndex; }
        }

        public string HeaderImagePath
        {
            set { sImageHeaderPath = value; }
            get { return sImageHeaderPath; }
        }

        private void HeaderFooter_Load(object sender, EventArgs e)
        {
            // With no stored path, the header falls back to fixed and the image controls are
            // disabled.
            if (HeaderImagePath == "" || HeaderImagePath == null)
            {
                rbtnFixedHeader.Checked = true;
                rbtnImageHeader.Checked = false;
                picboxHeader.Enabled = false;
                btnLoadImage.Enabled = false;
            }
            else
            {
                rbtnFixedHeader.Checked = false;
                rbtnImageHeader.Checked = true;
                picboxHeader.Enabled = true;
                btnLoadImage.Enabled = true;

                // Drawing a Bitmap copy lets the loaded image be disposed at once, so the picture
                // box does not keep the file open.
                using (Image img = Image.FromFile(HeaderImagePath))
                {
                    picboxHeader.Image = new Bitmap(img);
                }
                
            }

            // Non-empty text always selects the custom footer. With empty text, the report info
            // flag chooses between the two fixed footers.
            if (sFooter == "" && !IsFixedFooterWithReportInfo)
            {
                rbtnFixedFooter.Checked = true;
                rbtnFixedFooterWithReportGenInfo.Checked = false;
                rbtnCustomFooter.Checked = false;
                rtxtboxFooter.Enabled = false;
            }
            else if (sFooter == "" && IsFixedFooterWithReportInfo)
            {
                rbtnFixedFooter.Checked = false;
                rbtnFixedFooterWithReportGenInfo.Checked = true;
                rbtnCustomFooter.Checked = false;
                rtxtboxFooter.Enabled = false;
            }
            else
            {
                rbtnFixedFooter.Checked = false;
                rbtnFixedFooterWithReportGenInfo.Checked = false;
                rbtnCustomFooter.Checked = true;
                rtxtboxFooter.Enabled = true;
                rtxtboxFooter.Text = sFooter;
            }
            // The report info choice starts on "All" unless ReportInfoOnPage was set beforehand.
            if (cmbReportInfoOn.SelectedIndex < 0) cmbReportInfoOn.SelectedIndex = 0;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing here skips Set, so every property keeps the value the caller gave it.
            Close();
        }

        private void btnLoadImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.RestoreDirectory = true;
            fileDialog.Title = "Open Image File";
            fileDialog.FileName = "";
            fileDialog.Filter = "PNG Format (*.png)|*.png|Gif Format (*.gif)|*.gif|Jpeg Format (*.jpg)|*.jpg|" +
                            "Tiff Format (*.tif)|*.tif|Bmp Format (*.bmp)|*.bmp";
            if(fileDialog.ShowDialog() == DialogResult.OK)
            {
                if(fileDialog.FileName != "")
                {
                    string strFile = fileDialog.FileName;
                    Image img = Image.FromFile(strFile);
                    picboxHeader.Image = img;
                    // The copy is named Header plus the last four characters of the chosen name.
                    // For example, a file named logo.png becomes Header.png in the startup folder,
                    // and the chosen file itself is left where it is.
                    HeaderImagePath = Path.Combine(Application.StartupPath, "Header" + strFile.Substring(strFile.Length - 4));
                    img.Save(sImageHeaderPath);
                }
            }
        }

        /// <summary>
        /// Unchecking also raises CheckedChanged, so this one handler disables the image controls
        /// again when the user switches back to the fixed header.
        /// </summary>
        private void rbtnImageHeader_CheckedChanged(object sender, EventArgs e)
        {
            picboxHeader.Enabled = rbtnImageHeader.Checked;
            btnLoadImage.Enabled = rbtnImageHeader.Checked;
        }

        /// <summary>
        /// Fires for both checking and unchecking, so the text box is enabled only while the custom
        /// footer is selected.
        /// </summary>
        private void rbtnCustomFooter_CheckedChanged(object sender, EventArgs e)
        {
            rtxtboxFooter.Enabled = rbtnCustomFooter.Checked;
        }
    }
}
