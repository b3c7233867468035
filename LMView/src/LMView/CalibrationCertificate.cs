/*
 * Builds a dialog for one unit. The constructor finds the device record from the serial and shows
 * the next certificate number. fillResults then fills the grid and sets calibrationDate and
 * calibrationQuery, which decide whether Generate is enabled. On Generate, writeCertificate
 * renders the PDF from those fields and from the grid's own rows, so the PDF's results table
 * matches what the dialog shows. The number counter in the database advances only after the file
 * is written, and a failed write is logged and reported while the counter stays as it was.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using com.dalrodor.lmview.ado;
using iTextSharp.text.pdf;
using static LMView.StageFormLayout;

namespace LMView
{
    /// <summary>
    /// Calibration certificate of a unit with a final MEI. serialNumber is "device type - final
    /// serial" and displaySerial the product code of its final MEI. The form shows the unit's
    /// test results from the database and the next certificate number of the counter that
    /// CalibrationCertificateADO keeps; Generate writes the certificate as a PDF into the
    /// job-card folder's Certificate folder, with the reference standards of the calibration
    /// tables, and takes the number from the counter.
    /// </summary>
    public class CalibrationCertificate : Form
    {
        /// <summary>
        /// Device record of the unit; its lmview_test_record_id keys every test-record query in
        /// fillResults.
        /// </summary>
        IdMapping objIdMapping;
        string serialNumber;
        string displaySerialNumber;
        /// <summary>
        /// Shown and printed in the PDF, but stored as the counter's new value only after a
        /// successful Generate, so closing the form without generating leaves the counter where it
        /// was.
        /// </summary>
        int certificateNumber;
        /// <summary>
        /// Stays DateTime.MinValue until fillResults finds a passed calibration; the constructor
        /// reads that value to show "-" and disable Generate.
        /// </summary>
        DateTime calibrationDate;
        /// <summary>
        /// Query text of the last passed calibration, printed as the Scale And Offset row; stays
        /// empty when none passed.
        /// </summary>
        string calibrationQuery = "";
        string certificateFile = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCertificateNumber;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblSerialNumber;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblProductCode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblCalibrationDate;
        private System.Windows.Forms.DataGridView dataGridViewResults;
        private System.Windows.Forms.Button btnGenerate;
        private System.Windows.Forms.Label lblMessage;
        private System.ComponentModel.IContainer components = null;

        public CalibrationCertificate(string serialNumber, string displaySerialNumber)
        {
            InitializeComponent();

            this.serialNumber = serialNumber;
            this.displaySerialNumber = displaySerialNumber;

            // serialNumber is "device type - final serial number".
            IdMappingADO objIdMappingADO = new IdMappingADO();
            // After the split, element 0 holds the device type and element 1 the final serial;
            // Trim drops the spaces around the separator, so "A - 123" gives "A" and "123".
            string[] arrID = serialNumber.Split(JobCardConstants.cSeprator);
            objIdMapping = objIdMappingADO.GetDeviceRecordForFinalSerialNumber(arrID[1].Trim(), arrID[0].Trim());

            CalibrationCertificateADO objCalibrationCertificateADO = new CalibrationCertificateADO();
            // One more than the highest number recorded, e.g. a stored maximum of 41 shows 42.
            certificateNumber = objCalibrationCertificateADO.GetMaxCalibrationCertificateNumber() + 1;

            lblCertificateNumber.Text = certificateNumber.ToString();
            lblSerialNumber.Text = serialNumber;
            lblProductCode.Text = displaySerialNumber;

            // Must run before the date label below is set, because it is what assigns
            // calibrationDate.
            fillResults();
            lblCalibrationDate.Text = calibrationDate == DateTime.MinValue ? "-" : calibrationDate.ToString(Constants.DATE_FORMAT);
            if (calibrationDate == DateTime.MinValue)
            {
                btnGenerate.Enabled = false;
                lblMessage.Text = "The device has no passed calibration.";
            }
        }

        /// <summary>
        /// One row per test stage with its last record: date and result. The calibration date is
        /// the stop time of the last passed calibration.
        /// </summary>
        private void fillResults()
        {
            // Each stage adds at most one row, from its record with the highest id (sorted
            // ascending, then Last); a stage with no records adds none.
            int id = objIdMapping.lmview_test_record_id;

            JobcardTestRecordADO objJobcardTestRecordADO = new JobcardTestRecordADO();
            List<JobcardTestRecord> jobcards = objJobcardTestRecordADO.GetBasicTestRecord(id).OrderBy(x => x.lm_jobcard_id).ToList();
            // The job card row uses test_pass_date, where the later stages use a stop time.
            if (jobcards.Count > 0)
                addResult("Job Card", jobcards.Last().test_pass_date, jobcards.Last().test_result);

            CalibrationTestRecordADO objCalibrationTestRecordADO = new CalibrationTestRecordADO();
            DataTable calibrations = objCalibrationTestRecordADO.GetAllCalibrationTestRecordForBasicTestRecordDataTable(id);
            // The Calibration row shows the newest attempt whatever its outcome, while the date
            // and query come from the newest passed one: with ids 3 passed and 5 failed, the row
            // shows Fail from 5 and the certificate date is the stop time of 3.
            DataRow lastCalibration = calibrations.Rows.Cast<DataRow>().OrderBy(r => Convert.ToInt32(r["calibration_test_record_id"])).LastOrDefault();
            if (lastCalibration != null)
                addResult("Calibration", Convert.ToDateTime(lastCalibration["calibration_stop_time"]), Convert.ToBoolean(lastCalibration["calibration_result"]));
            DataRow passedCalibration = calibrations.Rows.Cast<DataRow>().Where(r => Convert.ToBoolean(r["calibration_result"]))
                .OrderBy(r => Convert.ToInt32(r["calibration_test_record_id"])).LastOrDefault();
            if (passedCalibration != null)
            {
                calibrationDate = Convert.ToDateTime(passedCalibration["calibration_stop_time"]);
                calibrationQuery = Convert.ToString(passedCalibration["calibration_query"]);
            }

            NormalBatchRecordADO objNormalBatchRecordADO = new NormalBatchRecordADO();
            List<NormalBatchRecord> batches = objNormalBatchRecordADO.GetNormalBatchRecordForTestRecordId(id).OrderBy(x => x.lmview_normal_test_after_calibration_id).ToList();
            if (batches.Count > 0)
                addResult("Normal Batch", batches.Last().normal_batch_stop_time, batches.Last().normal_batch_result);

            RampTestRecordADO objRampTestRecordADO = new RampTestRecordADO();
            List<RampTestRecord> ramps = objRampTestRecordADO.GetAllRampTestRecordForBasicTestRecord(id).OrderBy(x => x.ramp_test_record_id).ToList();
            // Ramp and 7-day rows pass their skip flag, and a skipped stage shows "Skipped"
            // whatever its result.
            if (ramps.Count > 0)
                addResult("Ramp Test", ramps.Last().ramp_test_stop_time, ramps.Last().ramp_test_result, ramps.Last().ramp_test_skip);

            _7dayTestRecordADO obj_7dayTestRecordADO = new _7dayTestRecordADO();
            List<_7dayTestRecord> days = obj_7dayTestRecordADO.GetAllday7TestRecordForBasicTestRecord(id).OrderBy(x => x.day7_test_record_id).ToList();
            if (days.Count > 0)
                addResult("7-Day Test", days.Last().day7_test_stop_time, days.Last().day7_test_result, days.Last().day7_test_skip);
        }

        /// <summary>
        /// Values go in the grid's column order of stage, date and result; skipped takes
        /// precedence, otherwise the text is "Pass" or "Fail".
        /// </summary>
        private void addResult(string stage, DateTime date, bool result, bool skipped = false)
        {
            dataGridViewResults.Rows.Add(stage, date.ToString(Constants.DATE_AND_TIME_FORMAT), skipped ? "Skipped" : (result ? "Pass" : "Fail"));
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // CreateDirectory below does nothing when the folder already exists.
            string folder = Path.Combine(JobCardConstants.CsvFilePath, "Certificate");
            // The name carries the certificate number, and FileMode.Create in writeCertificate
            // overwrites an existing file of that name.
            certificateFile = Path.Combine(folder, "CalibrationCertificate_" + certificateNumber + ".pdf");
            try
            {
                Directory.CreateDirectory(folder);
                writeCertificate(certificateFile);
            }
            catch (Exception ex)
            {
                // Returning here skips the counter update, so the same number is offered again on
                // the next attempt.
                Logger.Log("Error : calibration certificate : " + ex.Message);
                MessageBox.Show("Error during certificate generation.");
                return;
            }

            CalibrationCertificateADO objCalibrationCertificateADO = new CalibrationCertificateADO();
            // Reached only after the PDF is written, so a number is recorded only for a
            // certificate that exists on disk.
            objCalibrationCertificateADO.UpdateCalibrationCertificateNumber(certificateNumber);
            // Disabled so this form cannot write a second certificate under the same number.
            btnGenerate.Enabled = false;
            lblMessage.Text = certificateFile;
            MessageBox.Show("Calibration certificate generated.\nLocation = " + certificateFile);
        }

        private void writeCertificate(string fileName)
        {
            iTextSharp.text.Font titleFont = iTextSharp.text.FontFactory.GetFont("Helvetica", 16, iTextSharp.text.Font.BOLD);
            iTextSharp.text.Font headFont = iTextSharp.text.FontFactory.GetFont("Helvetica", 10, iTextSharp.text.Font.BOLD);
            iTextSharp.text.Font textFont = iTextSharp.text.FontFactory.GetFont("Helvetica", 10, iTextSharp.text.Font.NORMAL);

            iTextSharp.text.Document document = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);
            using (FileStream stream = new FileStream(fileName, FileMode.Create))
            {
                // Binds the document to the file stream; this has to come before Open so that
                // added content goes to the file.
                PdfWriter.GetInstance(document, stream);
                document.Open();

                iTextSharp.text.Paragraph title = new iTextSharp.text.Paragraph("CALIBRATION CERTIFICATE", titleFont);
                title.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
                document.Add(title);
                // A paragraph holding one space leaves a blank line between the title and the
                // details table.
                document.Add(new iTextSharp.text.Paragraph(" ", textFont));

                // Two columns, so each addRow call fills exactly one row: label cell, then value
                // cell.
                PdfPTable details = new PdfPTable(2);
                details.WidthPercentage = 100;
                addRow(details, headFont, textFont, "Certificate No.", certificateNumber.ToString());
                addRow(details, headFont, textFont, "Date of Issue", DateTime.Now.ToString(Constants.DATE_FORMAT));
                addRow(details, headFont, textFont, "Instrument", "LM " + CommonFunctions.GetDeviceTypeFrom(serialNumber).ToString());
                addRow(details, headFont, textFont, "Product Code", displaySerialNumber);
                addRow(details, headFont, textFont, "Serial No.", serialNumber);
                addRow(details, headFont, textFont, "Calibrated On", calibrationDate.ToString(Constants.DATE_FORMAT));
                // The due date is the calibration date moved on by one year with AddYears(1).
                addRow(details, headFont, textFont, "Calibration Due On", calibrationDate.AddYears(1).ToString(Constants.DATE_FORMAT));
                addRow(details, headFont, textFont, "Scale And Offset", calibrationQuery);
                document.Add(details);

                document.Add(new iTextSharp.text.Paragraph("\nTest Results", headFont));
                // One PDF column per grid column; header cells come first, then cells added left
                // to right wrap into a new row after each full set of columns.
                PdfPTable results = new PdfPTable(dataGridViewResults.Columns.Count);
                results.WidthPercentage = 100;
                foreach (DataGridViewColumn column in dataGridViewResults.Columns)
                    results.AddCell(new PdfPCell(new iTextSharp.text.Phrase(column.HeaderText, headFont)));
                // AllowUserToAddRows is off in InitializeComponent, so Rows holds only what
                // addResult added and no blank new-row line reaches the PDF.
                foreach (DataGridViewRow row in dataGridViewResults.Rows)
                    foreach (DataGridViewCell cell in row.Cells)
                        results.AddCell(new PdfPCell(new iTextSharp.text.Phrase(Convert.ToString(cell.Value), textFont)));
                document.Add(results);

                CalibrationCertificateADO objCalibrationCertificateADO = new CalibrationCertificateADO();
                // The three reference tables follow the results in this fixed order, each under
                // its own title.
                addReferenceTable(document, headFont, textFont, "Humidity Standards", objCalibrationCertificateADO.GetCalibrationCertificateRhTable());
                addReferenceTable(document, headFont, textFont, "Temperature Reference Instruments", objCalibrationCertificateADO.GetCalibrationCertificateTempDeviceTable());
                addReferenceTable(document, headFont, textFont, "Temperature Reference Sensors", objCalibrationCertificateADO.GetCalibrationCertificateTempSensorTable());

                // Closing the document before the using block disposes the stream writes out the
                // rest of the PDF.
                document.Close();
            }
        }

        /// <summary>
        /// Adds one two-cell row: the name in the bold header font, the value in the normal font.
        /// </summary>
        private static void addRow(PdfPTable table, iTextSharp.text.Font headFont, iTextSharp.text.Font textFont, string name, string value)
        {
            table.AddCell(new PdfPCell(new iTextSharp.text.Phrase(name, headFont)));
            table.AddCell(new PdfPCell(new iTextSharp.text.Phrase(value, textFont)));
        }

        /// <summary>
        /// A reference table as it is stored: its columns after the id, with their names as the
        /// header.
        /// </summary>
        private static void addReferenceTable(iTextSharp.text.Document document, iTextSharp.text.Font headFont, iTextSharp.text.Font textFont, string title, DataTable table)
        {
            document.Add(new iTextSharp.text.Paragraph("\n" + title, headFont));
            // When the table has only column 0 or no columns, there is nothing to show, so only
            // the title is written.
            if (table.Columns.Count < 2)
                return;
            // One column fewer than the source because column 0 is left out; header text turns
            // underscores into spaces, e.g. "serial_no" becomes "serial no".
            PdfPTable pdfTable = new PdfPTable(table.Columns.Count - 1);
            pdfTable.WidthPercentage = 100;
            for (int column = 1; column < table.Columns.Count; column++)
                pdfTable.AddCell(new PdfPCell(new iTextSharp.text.Phrase(table.Columns[column].ColumnName.Replace('_', ' '), headFont)));
            foreach (DataRow row in table.Rows)
                for (int column = 1; column < table.Columns.Count; column++)
                {
                    object value = row[column];
                    // DateTime cells use the date-only format, and every other value goes through
                    // Convert.ToString.
                    string text = value is DateTime ? ((DateTime)value).ToString(Constants.DATE_FORMAT) : Convert.ToString(value);
                    pdfTable.AddCell(new PdfPCell(new iTextSharp.text.Phrase(text, textFont)));
                }
            document.Add(pdfTable);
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
        /// The three grid columns added here set the order in which addResult fills each row and
        /// the headers that writeCertificate copies into the PDF.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lblCertificateNumber = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblSerialNumber = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblProductCode = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblCalibrationDate = new System.Windows.Forms.Label();
            this.dataGridViewResults = new System.Windows.Forms.DataGridView();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewResults)).BeginInit();
            this.SuspendLayout();
            setLabel(this.label1, "label1", "Certificate No. :", 20, 15);
            setLabel(this.lblCertificateNumber, "lblCertificateNumber", "----", 250, 15);
            this.lblCertificateNumber.ForeColor = System.Drawing.Color.Blue;
            setLabel(this.label2, "label2", "Serial No. :", 20, 50);
            setLabel(this.lblSerialNumber, "lblSerialNumber", "----", 250, 50);
            setLabel(this.label3, "label3", "Product Code :", 20, 85);
            setLabel(this.lblProductCode, "lblProductCode", "----", 250, 85);
            setLabel(this.label4, "label4", "Calibrated On :", 20, 120);
            setLabel(this.lblCalibrationDate, "lblCalibrationDate", "----", 250, 120);
            // dataGridViewResults
            this.dataGridViewResults.AllowUserToAddRows = false;
            this.dataGridViewResults.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewResults.Columns.Add("stage", "Test");
            this.dataGridViewResults.Columns.Add("date", "Date");
            this.dataGridViewResults.Columns.Add("result", "Result");
            this.dataGridViewResults.Font = boldFont(9.75F);
            this.dataGridViewResults.Location = new System.Drawing.Point(20, 160);
            this.dataGridViewResults.Name = "dataGridViewResults";
            this.dataGridViewResults.ReadOnly = true;
            this.dataGridViewResults.RowHeadersVisible = false;
            this.dataGridViewResults.Size = new System.Drawing.Size(560, 150);
            // btnGenerate
            this.btnGenerate.BackColor = System.Drawing.Color.Black;
            this.btnGenerate.Font = boldFont(11.25F);
            this.btnGenerate.ForeColor = System.Drawing.Color.White;
            this.btnGenerate.Location = new System.Drawing.Point(170, 325);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(260, 48);
            this.btnGenerate.Text = "Generate Certificate";
            this.btnGenerate.UseVisualStyleBackColor = false;
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // lblMessage
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(20, 385);
            this.lblMessage.Name = "lblMessage";
            // CalibrationCertificate
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(600, 410);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblCertificateNumber);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblSerialNumber);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblProductCode);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblCalibrationDate);
            this.Controls.Add(this.dataGridViewResults);
            this.Controls.Add(this.btnGenerate);
            this.Controls.Add(this.lblMessage);
            this.Name = "CalibrationCertificate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Calibration Certificate";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewResults)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
