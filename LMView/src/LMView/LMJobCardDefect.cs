/*
 * A borderless dialog lists all defects returned by DefectADO as checkable items, each labelled
 * with a six-digit code and a description, and keeps a parallel list of defect ids. On submit, it
 * reads the test record named in the constructor and saves one TestingDefects row for each ticked
 * item, tagged with the stage and the record's current rework number. It then writes the record
 * back with that number raised by one and closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.dalrodor.lmview.ado;
using System.IO.Ports;
using GraphicsUtility;
using GtekUtility;

namespace LMView
{
    /// <summary>
    /// Records the defects for a failed test and raises its rework count.
    /// </summary>
    public class LMJobCardDefect : Form
    {
        /// <summary>
        /// Id of the test record being handled, used both to look up the record and as
        /// lm_test_record_id on each saved defect row.
        /// </summary>
        private int iTestRecord;
        private List<int> defectIdLst;
        /// <summary>
        /// Stage given by the caller, copied onto every defect row saved in one submission.
        /// </summary>
        private JobCardConstants.enumStage objEnum;
        private CheckedListBox chkboxDefects;
        private Label label1;
        private Button btnSubmit;
        private Panel panel1;
        private IContainer components = null;

        public LMJobCardDefect(int iTestRecord, JobCardConstants.enumStage objEnumStage)
        {
            objEnum = objEnumStage;
           
            defectIdLst = new List<int>();
            this.iTestRecord = iTestRecord;
            // This must run before the loop below, because chkboxDefects is only created here.
            InitializeComponent();

            DefectADO objDefectADO = new DefectADO();
            List<Defect> defectList = objDefectADO.GetAllDefects();
            for (int i = 0; i < defectList.Count; i++)
            {
                // defectIdLst is filled in step with the list items, so a checked index maps to
                // its defect_id here. Keep both in the same order.
                defectIdLst.Add(defectList[i].defect_id);
                // Each part is zero-padded to two digits. For example, category 3, subcode 12 and
                // stage 1 give "031201".
                string strCategory = defectList[i].defect_catecory_code.ToString("D2");
                string strSubCode = defectList[i].defect_subcode.ToString("D2");
                string strStage = defectList[i].defect_injection_stage_code.ToString("D2");
                string strCode = strCategory + strSubCode + strStage;
                chkboxDefects.Items.Add(strCode + "-" + defectList[i].defect_description);
            }
        }

        private void LMJobCardDefect_Load(object sender, EventArgs e)
        {

        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // With nothing ticked, nothing is saved and the dialog stays open.
            if (chkboxDefects.CheckedIndices.Count > 0   )
            {
                TestRecord objTestRec = new TestRecord();
                TestRecordADO objModelTest = new TestRecordADO();
                int iRework = 0;
                // The record is read at submit time, not at construction, so the rework number is
                // taken as it stands when Submit is pressed.
                objTestRec = objModelTest.GetTestRecordForTestRecordId(iTestRecord);
                iRework = objTestRec.rework_number;
                for (int i = 0; i < chkboxDefects.CheckedIndices.Count; i++ )
                {
                    // This index points into both the list box items and defectIdLst, which is why
                    // the two are filled in the same order.
                    int iDefect = chkboxDefects.CheckedIndices[i];
                    TestingDefectsADO objTestDefADO = new TestingDefectsADO();
                    TestingDefects objTestDef = new TestingDefects();
                    objTestDef.defect_id = defectIdLst[iDefect];
                    objTestDef.lm_test_record_id = iTestRecord;
                    // Every defect ticked in one submission shares the rework count read before
                    // the increment below.
                    objTestDef.rework_number = iRework;
                    // For an int-based enum this stores the stage's numeric value.
                    objTestDef.current_stage = objEnum.GetHashCode();
                    objTestDefADO.SaveTestingDefects(objTestDef);
                }
                // The count rises once per submission, not once per defect. Whether the unit is
                // scrapped is decided by the form that opened this one, against REWORK_COUNT.
                iRework = iRework + 1;

                objTestRec.rework_number = iRework;
                bool bUpdate = objModelTest.UpdateTestRecord(objTestRec);

                this.Close();
            }
            else
            {
                MessageBox.Show("Please select defects.");
            }
        }

        /// <summary>
        /// Designer components are released only when disposing is true; the Form base then
        /// releases its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel holds the list, the label and the Submit button. With no border there is no
        /// caption close button, so Submit with at least one ticked defect is the form's own way to
        /// close.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkboxDefects = new CheckedListBox();
            this.label1 = new Label();
            this.btnSubmit = new Button();
            this.panel1 = new Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkboxDefects
            // 
            this.chkboxDefects.FormattingEnabled = true;
            this.chkboxDefects.Location = new Point(18, 33);
            this.chkboxDefects.Name = "chkboxDefects";
            this.chkboxDefects.Size = new Size(453, 304);
            this.chkboxDefects.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(15, 14);
            this.label1.Name = "label1";
            this.label1.Size = new Size(136, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Test fail. Select the defects";
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new Point(195, 347);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new Size(75, 23);
            this.btnSubmit.TabIndex = 2;
            this.btnSubmit.Text = "Submit";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.WhiteSmoke;
            this.panel1.Controls.Add(this.chkboxDefects);
            this.panel1.Controls.Add(this.btnSubmit);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new Point(9, 9);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(486, 384);
            this.panel1.TabIndex = 3;
            this.panel1.TabStop = true;
            // 
            // LMJobCardDefect
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Gainsboro;
            this.ClientSize = new Size(505, 403);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "LMJobCardDefect";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "LMJobCardDefect";
            this.Load += new EventHandler(this.LMJobCardDefect_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
