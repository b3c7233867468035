namespace LMView
{
    partial class LMJobCard_New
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LMJobCard_New));
            this.btnChangeFinalMEI = new System.Windows.Forms.Button();
            this.btnTempWithDisplay = new System.Windows.Forms.Button();
            this.btnTempWithoutDisplay = new System.Windows.Forms.Button();
            this.btnTransit = new System.Windows.Forms.Button();
            this.btnTempWithRH = new System.Windows.Forms.Button();
            this.bubbleBarTab1 = new DevComponents.DotNetBar.BubbleBarTab(this.components);
            this.bubbleButton1 = new DevComponents.DotNetBar.BubbleButton();
            this.bubbleButton2 = new DevComponents.DotNetBar.BubbleButton();
            this.bubbleButton3 = new DevComponents.DotNetBar.BubbleButton();
            this.bubbleButton4 = new DevComponents.DotNetBar.BubbleButton();
            this.bubbleBarTab2 = new DevComponents.DotNetBar.BubbleBarTab(this.components);
            this.bubbleBarTab3 = new DevComponents.DotNetBar.BubbleBarTab(this.components);
            this.bubbleBarTab4 = new DevComponents.DotNetBar.BubbleBarTab(this.components);
            this.bubbleBarTab5 = new DevComponents.DotNetBar.BubbleBarTab(this.components);
            this.grboxDeviceType = new System.Windows.Forms.GroupBox();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.gpboxNewDeviceOrExistingDevice = new System.Windows.Forms.GroupBox();
            this.gpbox_Mei = new System.Windows.Forms.GroupBox();
            this.btnJobCard = new System.Windows.Forms.Button();
            this.btnFireMei = new System.Windows.Forms.Button();
            this.btnContinueTesting = new System.Windows.Forms.Button();
            this.txtProductCode = new System.Windows.Forms.TextBox();
            this.txtYear = new System.Windows.Forms.TextBox();
            this.btnYearIncrement = new System.Windows.Forms.Button();
            this.btnYearDecrement = new System.Windows.Forms.Button();
            this.txtWeek = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblTrailCount = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.btnDefect = new System.Windows.Forms.Button();
            this.btnScrap = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnWeekDecrement = new System.Windows.Forms.Button();
            this.btnWeekIncrement = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnAll = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnConnectDevice = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnGenerateReports = new System.Windows.Forms.Button();
            this.lblLocked = new System.Windows.Forms.Label();
            this.grboxDeviceType.SuspendLayout();
            this.gpboxNewDeviceOrExistingDevice.SuspendLayout();
            this.gpbox_Mei.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnChangeFinalMEI
            // 
            this.btnChangeFinalMEI.BackColor = System.Drawing.Color.Black;
            this.btnChangeFinalMEI.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChangeFinalMEI.ForeColor = System.Drawing.Color.White;
            this.btnChangeFinalMEI.Location = new System.Drawing.Point(19, 30);
            this.btnChangeFinalMEI.Name = "btnChangeFinalMEI";
            this.btnChangeFinalMEI.Size = new System.Drawing.Size(270, 48);
            this.btnChangeFinalMEI.TabIndex = 0;
            this.btnChangeFinalMEI.Text = "Change Final MEI";
            this.btnChangeFinalMEI.UseVisualStyleBackColor = false;
            this.btnChangeFinalMEI.Click += new System.EventHandler(this.btnNewDeviceOrExistingDevice_Click);
            // 
            // btnTempWithDisplay
            // 
            this.btnTempWithDisplay.BackColor = System.Drawing.Color.Gray;
            this.btnTempWithDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTempWithDisplay.ForeColor = System.Drawing.Color.White;
            this.btnTempWithDisplay.Location = new System.Drawing.Point(317, 32);
            this.btnTempWithDisplay.Name = "btnTempWithDisplay";
            this.btnTempWithDisplay.Size = new System.Drawing.Size(287, 48);
            this.btnTempWithDisplay.TabIndex = 3;
            this.btnTempWithDisplay.Text = "Temp With Display  (403153)";
            this.btnTempWithDisplay.UseVisualStyleBackColor = false;
            this.btnTempWithDisplay.Click += new System.EventHandler(this.btnDeviceType_Click);
            // 
            // btnTempWithoutDisplay
            // 
            this.btnTempWithoutDisplay.BackColor = System.Drawing.Color.Black;
            this.btnTempWithoutDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTempWithoutDisplay.ForeColor = System.Drawing.Color.White;
            this.btnTempWithoutDisplay.Location = new System.Drawing.Point(24, 32);
            this.btnTempWithoutDisplay.Name = "btnTempWithoutDisplay";
            this.btnTempWithoutDisplay.Size = new System.Drawing.Size(287, 48);
            this.btnTempWithoutDisplay.TabIndex = 2;
            this.btnTempWithoutDisplay.Text = "Temp WithOut Display (403152)";
            this.btnTempWithoutDisplay.UseVisualStyleBackColor = false;
            this.btnTempWithoutDisplay.Click += new System.EventHandler(this.btnDeviceType_Click);
            // 
            // btnTransit
            // 
            this.btnTransit.BackColor = System.Drawing.Color.Gray;
            this.btnTransit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTransit.ForeColor = System.Drawing.Color.White;
            this.btnTransit.Location = new System.Drawing.Point(315, 107);
            this.btnTransit.Name = "btnTransit";
            this.btnTransit.Size = new System.Drawing.Size(287, 48);
            this.btnTransit.TabIndex = 5;
            this.btnTransit.Text = "Transit  (403155)";
            this.btnTransit.UseVisualStyleBackColor = false;
            this.btnTransit.Click += new System.EventHandler(this.btnDeviceType_Click);
            // 
            // btnTempWithRH
            // 
            this.btnTempWithRH.BackColor = System.Drawing.Color.Gray;
            this.btnTempWithRH.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTempWithRH.ForeColor = System.Drawing.Color.White;
            this.btnTempWithRH.Location = new System.Drawing.Point(22, 107);
            this.btnTempWithRH.Name = "btnTempWithRH";
            this.btnTempWithRH.Size = new System.Drawing.Size(287, 48);
            this.btnTempWithRH.TabIndex = 6;
            this.btnTempWithRH.Text = "Temp With RH  (403154)";
            this.btnTempWithRH.UseVisualStyleBackColor = false;
            this.btnTempWithRH.Click += new System.EventHandler(this.btnDeviceType_Click);
            // 
            // bubbleBarTab1
            // 
            this.bubbleBarTab1.Buttons.AddRange(new DevComponents.DotNetBar.BubbleButton[] {
            this.bubbleButton1,
            this.bubbleButton2,
            this.bubbleButton3,
            this.bubbleButton4});
            this.bubbleBarTab1.Name = "bubbleBarTab1";
            this.bubbleBarTab1.Text = "1";
            // 
            // bubbleButton1
            // 
            this.bubbleButton1.Image = global::LMView.Properties.Resources.calc;
            this.bubbleButton1.Name = "bubbleButton1";
            // 
            // bubbleButton2
            // 
            this.bubbleButton2.Image = global::LMView.Properties.Resources.Calculator;
            this.bubbleButton2.Name = "bubbleButton2";
            // 
            // bubbleButton3
            // 
            this.bubbleButton3.Name = "bubbleButton3";
            // 
            // bubbleButton4
            // 
            this.bubbleButton4.Name = "bubbleButton4";
            // 
            // bubbleBarTab2
            // 
            this.bubbleBarTab2.Name = "bubbleBarTab2";
            this.bubbleBarTab2.Text = "2";
            // 
            // bubbleBarTab3
            // 
            this.bubbleBarTab3.Name = "bubbleBarTab3";
            this.bubbleBarTab3.Text = "3";
            // 
            // bubbleBarTab4
            // 
            this.bubbleBarTab4.Name = "bubbleBarTab4";
            this.bubbleBarTab4.Text = "4";
            // 
            // bubbleBarTab5
            // 
            this.bubbleBarTab5.Name = "bubbleBarTab5";
            this.bubbleBarTab5.Text = "5";
            // 
            // grboxDeviceType
            // 
            this.grboxDeviceType.BackColor = System.Drawing.Color.Silver;
            this.grboxDeviceType.Controls.Add(this.btnTempWithDisplay);
            this.grboxDeviceType.Controls.Add(this.btnTempWithRH);
            this.grboxDeviceType.Controls.Add(this.btnTempWithoutDisplay);
            this.grboxDeviceType.Controls.Add(this.btnTransit);
            this.grboxDeviceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grboxDeviceType.Location = new System.Drawing.Point(12, 69);
            this.grboxDeviceType.Name = "grboxDeviceType";
            this.grboxDeviceType.Size = new System.Drawing.Size(649, 179);
            this.grboxDeviceType.TabIndex = 7;
            this.grboxDeviceType.TabStop = false;
            this.grboxDeviceType.Text = "Select Device Type : ";
            // 
            // btnSubmit
            // 
            this.btnSubmit.BackColor = System.Drawing.Color.Black;
            this.btnSubmit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubmit.ForeColor = System.Drawing.Color.White;
            this.btnSubmit.Location = new System.Drawing.Point(471, 63);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(150, 48);
            this.btnSubmit.TabIndex = 9;
            this.btnSubmit.Text = "Submit";
            this.btnSubmit.UseVisualStyleBackColor = false;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // gpboxNewDeviceOrExistingDevice
            // 
            this.gpboxNewDeviceOrExistingDevice.BackColor = System.Drawing.Color.Silver;
            this.gpboxNewDeviceOrExistingDevice.Controls.Add(this.btnChangeFinalMEI);
            this.gpboxNewDeviceOrExistingDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpboxNewDeviceOrExistingDevice.Location = new System.Drawing.Point(11, 577);
            this.gpboxNewDeviceOrExistingDevice.Name = "gpboxNewDeviceOrExistingDevice";
            this.gpboxNewDeviceOrExistingDevice.Size = new System.Drawing.Size(310, 90);
            this.gpboxNewDeviceOrExistingDevice.TabIndex = 8;
            this.gpboxNewDeviceOrExistingDevice.TabStop = false;
            this.gpboxNewDeviceOrExistingDevice.Text = "Change Final MEI :";
            // 
            // gpbox_Mei
            // 
            this.gpbox_Mei.BackColor = System.Drawing.Color.Silver;
            this.gpbox_Mei.Controls.Add(this.btnJobCard);
            this.gpbox_Mei.Controls.Add(this.btnFireMei);
            this.gpbox_Mei.Controls.Add(this.btnContinueTesting);
            this.gpbox_Mei.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpbox_Mei.Location = new System.Drawing.Point(11, 457);
            this.gpbox_Mei.Name = "gpbox_Mei";
            this.gpbox_Mei.Size = new System.Drawing.Size(650, 114);
            this.gpbox_Mei.TabIndex = 8;
            this.gpbox_Mei.TabStop = false;
            this.gpbox_Mei.Text = "Testing";
            // 
            // btnJobCard
            // 
            this.btnJobCard.BackColor = System.Drawing.Color.Black;
            this.btnJobCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnJobCard.ForeColor = System.Drawing.Color.White;
            this.btnJobCard.Location = new System.Drawing.Point(189, 42);
            this.btnJobCard.Name = "btnJobCard";
            this.btnJobCard.Size = new System.Drawing.Size(159, 48);
            this.btnJobCard.TabIndex = 8;
            this.btnJobCard.Text = "JobCard";
            this.btnJobCard.UseVisualStyleBackColor = false;
            this.btnJobCard.Click += new System.EventHandler(this.btnJobCard_Click);
            // 
            // btnFireMei
            // 
            this.btnFireMei.BackColor = System.Drawing.Color.Black;
            this.btnFireMei.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFireMei.ForeColor = System.Drawing.Color.White;
            this.btnFireMei.Location = new System.Drawing.Point(19, 42);
            this.btnFireMei.Name = "btnFireMei";
            this.btnFireMei.Size = new System.Drawing.Size(151, 48);
            this.btnFireMei.TabIndex = 7;
            this.btnFireMei.Text = "Fire MEI";
            this.btnFireMei.UseVisualStyleBackColor = false;
            this.btnFireMei.Click += new System.EventHandler(this.btnFireMei_Click);
            // 
            // btnContinueTesting
            // 
            this.btnContinueTesting.BackColor = System.Drawing.Color.Black;
            this.btnContinueTesting.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnContinueTesting.ForeColor = System.Drawing.Color.White;
            this.btnContinueTesting.Location = new System.Drawing.Point(366, 42);
            this.btnContinueTesting.Name = "btnContinueTesting";
            this.btnContinueTesting.Size = new System.Drawing.Size(255, 48);
            this.btnContinueTesting.TabIndex = 10;
            this.btnContinueTesting.Text = "Continue Testing";
            this.btnContinueTesting.UseVisualStyleBackColor = false;
            this.btnContinueTesting.Click += new System.EventHandler(this.btnContinueTesting_Click);
            // 
            // txtProductCode
            // 
            this.txtProductCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtProductCode.Location = new System.Drawing.Point(366, 64);
            this.txtProductCode.Name = "txtProductCode";
            this.txtProductCode.Size = new System.Drawing.Size(95, 49);
            this.txtProductCode.TabIndex = 8;
            // 
            // txtYear
            // 
            this.txtYear.Enabled = false;
            this.txtYear.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtYear.Location = new System.Drawing.Point(189, 62);
            this.txtYear.Name = "txtYear";
            this.txtYear.Size = new System.Drawing.Size(61, 49);
            this.txtYear.TabIndex = 14;
            this.txtYear.Text = "10";
            this.txtYear.TextChanged += new System.EventHandler(this.txtYear_TextChanged);
            // 
            // btnYearIncrement
            // 
            this.btnYearIncrement.BackColor = System.Drawing.Color.Black;
            this.btnYearIncrement.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnYearIncrement.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnYearIncrement.ForeColor = System.Drawing.Color.White;
            this.btnYearIncrement.Image = global::LMView.Properties.Resources.ColorPickerUpArrow;
            this.btnYearIncrement.Location = new System.Drawing.Point(3, 3);
            this.btnYearIncrement.Name = "btnYearIncrement";
            this.btnYearIncrement.Size = new System.Drawing.Size(42, 39);
            this.btnYearIncrement.TabIndex = 15;
            this.btnYearIncrement.UseVisualStyleBackColor = false;
            this.btnYearIncrement.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnYearIncrement_MouseDown);
            this.btnYearIncrement.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnYearIncrement_MouseUp);
            // 
            // btnYearDecrement
            // 
            this.btnYearDecrement.BackColor = System.Drawing.Color.Black;
            this.btnYearDecrement.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnYearDecrement.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnYearDecrement.ForeColor = System.Drawing.Color.White;
            this.btnYearDecrement.Image = ((System.Drawing.Image)(resources.GetObject("btnYearDecrement.Image")));
            this.btnYearDecrement.Location = new System.Drawing.Point(47, 3);
            this.btnYearDecrement.Name = "btnYearDecrement";
            this.btnYearDecrement.Size = new System.Drawing.Size(42, 39);
            this.btnYearDecrement.TabIndex = 16;
            this.btnYearDecrement.UseVisualStyleBackColor = false;
            this.btnYearDecrement.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnYearDecrement_MouseDown);
            this.btnYearDecrement.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnYearDecrement_MouseUp);
            // 
            // txtWeek
            // 
            this.txtWeek.Enabled = false;
            this.txtWeek.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWeek.Location = new System.Drawing.Point(19, 64);
            this.txtWeek.Name = "txtWeek";
            this.txtWeek.Size = new System.Drawing.Size(53, 49);
            this.txtWeek.TabIndex = 17;
            this.txtWeek.Text = "20";
            this.txtWeek.TextChanged += new System.EventHandler(this.txtWeek_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSize = true;
            this.groupBox1.BackColor = System.Drawing.Color.Silver;
            this.groupBox1.Controls.Add(this.lblTrailCount);
            this.groupBox1.Controls.Add(this.label60);
            this.groupBox1.Controls.Add(this.btnDefect);
            this.groupBox1.Controls.Add(this.btnScrap);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.btnSubmit);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtProductCode);
            this.groupBox1.Controls.Add(this.txtWeek);
            this.groupBox1.Controls.Add(this.txtYear);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(11, 254);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(650, 198);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select Product Code : ";
            // 
            // lblTrailCount
            // 
            this.lblTrailCount.AutoSize = true;
            this.lblTrailCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrailCount.ForeColor = System.Drawing.Color.Blue;
            this.lblTrailCount.Location = new System.Drawing.Point(200, 140);
            this.lblTrailCount.Name = "lblTrailCount";
            this.lblTrailCount.Size = new System.Drawing.Size(38, 24);
            this.lblTrailCount.TabIndex = 91;
            this.lblTrailCount.Text = "----";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label60.ForeColor = System.Drawing.Color.Black;
            this.label60.Location = new System.Drawing.Point(15, 140);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(179, 24);
            this.label60.TabIndex = 90;
            this.label60.Text = "Rework Number : ";
            // 
            // btnDefect
            // 
            this.btnDefect.BackColor = System.Drawing.Color.Black;
            this.btnDefect.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDefect.ForeColor = System.Drawing.Color.White;
            this.btnDefect.Location = new System.Drawing.Point(296, 129);
            this.btnDefect.Name = "btnDefect";
            this.btnDefect.Size = new System.Drawing.Size(169, 48);
            this.btnDefect.TabIndex = 23;
            this.btnDefect.Text = "Defect";
            this.btnDefect.UseVisualStyleBackColor = false;
            this.btnDefect.Visible = false;
            this.btnDefect.Click += new System.EventHandler(this.btnDefect_Click);
            // 
            // btnScrap
            // 
            this.btnScrap.BackColor = System.Drawing.Color.Black;
            this.btnScrap.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnScrap.ForeColor = System.Drawing.Color.White;
            this.btnScrap.Location = new System.Drawing.Point(471, 129);
            this.btnScrap.Name = "btnScrap";
            this.btnScrap.Size = new System.Drawing.Size(150, 48);
            this.btnScrap.TabIndex = 22;
            this.btnScrap.Text = "Scrap";
            this.btnScrap.UseVisualStyleBackColor = false;
            this.btnScrap.Click += new System.EventHandler(this.btnScrap_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(269, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 16);
            this.label1.TabIndex = 21;
            this.label1.Text = "label1";
            this.label1.Visible = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Black;
            this.panel2.Controls.Add(this.btnWeekDecrement);
            this.panel2.Controls.Add(this.btnWeekIncrement);
            this.panel2.Location = new System.Drawing.Point(78, 67);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(92, 44);
            this.panel2.TabIndex = 18;
            // 
            // btnWeekDecrement
            // 
            this.btnWeekDecrement.BackColor = System.Drawing.Color.Black;
            this.btnWeekDecrement.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnWeekDecrement.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnWeekDecrement.ForeColor = System.Drawing.Color.White;
            this.btnWeekDecrement.Image = ((System.Drawing.Image)(resources.GetObject("btnWeekDecrement.Image")));
            this.btnWeekDecrement.Location = new System.Drawing.Point(47, 3);
            this.btnWeekDecrement.Name = "btnWeekDecrement";
            this.btnWeekDecrement.Size = new System.Drawing.Size(42, 39);
            this.btnWeekDecrement.TabIndex = 16;
            this.btnWeekDecrement.UseVisualStyleBackColor = false;
            this.btnWeekDecrement.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnWeekDecrement_MouseDown);
            this.btnWeekDecrement.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnWeekDecrement_MouseUp);
            // 
            // btnWeekIncrement
            // 
            this.btnWeekIncrement.BackColor = System.Drawing.Color.Black;
            this.btnWeekIncrement.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnWeekIncrement.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnWeekIncrement.ForeColor = System.Drawing.Color.White;
            this.btnWeekIncrement.Image = global::LMView.Properties.Resources.ColorPickerUpArrow;
            this.btnWeekIncrement.Location = new System.Drawing.Point(3, 3);
            this.btnWeekIncrement.Name = "btnWeekIncrement";
            this.btnWeekIncrement.Size = new System.Drawing.Size(42, 39);
            this.btnWeekIncrement.TabIndex = 15;
            this.btnWeekIncrement.UseVisualStyleBackColor = false;
            this.btnWeekIncrement.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnWeekIncrement_MouseDown);
            this.btnWeekIncrement.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnWeekIncrement_MouseUp);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Controls.Add(this.btnYearDecrement);
            this.panel1.Controls.Add(this.btnYearIncrement);
            this.panel1.Location = new System.Drawing.Point(256, 67);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(92, 44);
            this.panel1.TabIndex = 17;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(185, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 24);
            this.label4.TabIndex = 14;
            this.label4.Text = "Year";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(15, 29);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 24);
            this.label5.TabIndex = 20;
            this.label5.Text = "Week";
            // 
            // btnAll
            // 
            this.btnAll.BackColor = System.Drawing.Color.Black;
            this.btnAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAll.ForeColor = System.Drawing.Color.White;
            this.btnAll.Location = new System.Drawing.Point(667, 12);
            this.btnAll.Name = "btnAll";
            this.btnAll.Size = new System.Drawing.Size(196, 48);
            this.btnAll.TabIndex = 22;
            this.btnAll.Text = "All";
            this.btnAll.UseVisualStyleBackColor = false;
            this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
            // 
            // listBox1
            // 
            this.listBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.listBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 24;
            this.listBox1.Location = new System.Drawing.Point(667, 73);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(195, 580);
            this.listBox1.TabIndex = 23;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(292, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(171, 31);
            this.label2.TabIndex = 92;
            this.label2.Text = "LM JobCard";
            // 
            // btnConnectDevice
            // 
            this.btnConnectDevice.BackColor = System.Drawing.Color.Black;
            this.btnConnectDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConnectDevice.ForeColor = System.Drawing.Color.White;
            this.btnConnectDevice.Location = new System.Drawing.Point(504, 12);
            this.btnConnectDevice.Name = "btnConnectDevice";
            this.btnConnectDevice.Size = new System.Drawing.Size(157, 48);
            this.btnConnectDevice.TabIndex = 94;
            this.btnConnectDevice.Text = "Connect Device";
            this.btnConnectDevice.UseVisualStyleBackColor = false;
            this.btnConnectDevice.Click += new System.EventHandler(this.btnConnectDevice_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Silver;
            this.groupBox2.Controls.Add(this.btnGenerateReports);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(327, 577);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(334, 90);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Generate Reports :";
            // 
            // btnGenerateReports
            // 
            this.btnGenerateReports.BackColor = System.Drawing.Color.Black;
            this.btnGenerateReports.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGenerateReports.ForeColor = System.Drawing.Color.White;
            this.btnGenerateReports.Location = new System.Drawing.Point(20, 30);
            this.btnGenerateReports.Name = "btnGenerateReports";
            this.btnGenerateReports.Size = new System.Drawing.Size(285, 48);
            this.btnGenerateReports.TabIndex = 0;
            this.btnGenerateReports.Text = "Generate Reports";
            this.btnGenerateReports.UseVisualStyleBackColor = false;
            this.btnGenerateReports.Click += new System.EventHandler(this.btnGenerateReports_Click);
            // 
            // lblLocked
            // 
            this.lblLocked.AutoSize = true;
            this.lblLocked.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLocked.ForeColor = System.Drawing.Color.Red;
            this.lblLocked.Location = new System.Drawing.Point(10, 16);
            this.lblLocked.Name = "lblLocked";
            this.lblLocked.Size = new System.Drawing.Size(210, 31);
            this.lblLocked.TabIndex = 96;
            this.lblLocked.Text = "SVN Locked ...";
            this.lblLocked.Visible = false;
            // 
            // LMJobCard_New
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(868, 676);
            this.Controls.Add(this.lblLocked);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnConnectDevice);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.btnAll);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gpboxNewDeviceOrExistingDevice);
            this.Controls.Add(this.grboxDeviceType);
            this.Controls.Add(this.gpbox_Mei);
            this.Location = new System.Drawing.Point(300, 135);
            this.Name = "LMJobCard_New";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "LMJobCard";
            this.Load += new System.EventHandler(this.LMJobCard_New_Load);
            this.grboxDeviceType.ResumeLayout(false);
            this.gpboxNewDeviceOrExistingDevice.ResumeLayout(false);
            this.gpbox_Mei.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnChangeFinalMEI;
        private System.Windows.Forms.Button btnTempWithDisplay;
        private System.Windows.Forms.Button btnTempWithoutDisplay;
        private System.Windows.Forms.Button btnTransit;
        private System.Windows.Forms.Button btnTempWithRH;
        private DevComponents.DotNetBar.BubbleBarTab bubbleBarTab1;
        private DevComponents.DotNetBar.BubbleBarTab bubbleBarTab2;
        private DevComponents.DotNetBar.BubbleBarTab bubbleBarTab3;
        private DevComponents.DotNetBar.BubbleBarTab bubbleBarTab4;
        private DevComponents.DotNetBar.BubbleBarTab bubbleBarTab5;
        private DevComponents.DotNetBar.BubbleButton bubbleButton1;
        private DevComponents.DotNetBar.BubbleButton bubbleButton2;
        private DevComponents.DotNetBar.BubbleButton bubbleButton3;
        private DevComponents.DotNetBar.BubbleButton bubbleButton4;
        private System.Windows.Forms.GroupBox grboxDeviceType;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.GroupBox gpboxNewDeviceOrExistingDevice;
        private System.Windows.Forms.GroupBox gpbox_Mei;
        private System.Windows.Forms.TextBox txtProductCode;
        private System.Windows.Forms.TextBox txtYear;
        private System.Windows.Forms.Button btnYearIncrement;
        private System.Windows.Forms.Button btnYearDecrement;
        private System.Windows.Forms.TextBox txtWeek;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnWeekDecrement;
        private System.Windows.Forms.Button btnWeekIncrement;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnFireMei;
        private System.Windows.Forms.Button btnJobCard;
        private System.Windows.Forms.Button btnContinueTesting;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnAll;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTrailCount;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Button btnDefect;
        private System.Windows.Forms.Button btnScrap;
        private System.Windows.Forms.Button btnConnectDevice;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnGenerateReports;
        private System.Windows.Forms.Label lblLocked;
    }
}
