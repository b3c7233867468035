namespace GraphicsUtility.UI
{
    partial class GraphProperties
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx = new DevComponents.DotNetBar.PanelEx();
            this.tabControl = new DevComponents.DotNetBar.TabControl();
            this.tabTitle = new DevComponents.DotNetBar.TabControlPanel();
            this.titleTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.groupPanel1 = new DevComponents.DotNetBar.GroupPanel();
            this.label1 = new DevComponents.DotNetBar.LabelX();
            this.ckbShowTitle = new System.Windows.Forms.CheckBox();
            this.label2 = new DevComponents.DotNetBar.LabelX();
            this.textBoxTitleText = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label3 = new DevComponents.DotNetBar.LabelX();
            this.textBoxTitleFont = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnTitleSelectFont = new DevComponents.DotNetBar.ButtonX();
            this.label4 = new DevComponents.DotNetBar.LabelX();
            this.textBoxTitleColor = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnTitleSelectColor = new DevComponents.DotNetBar.ButtonX();
            this.tabPlot = new DevComponents.DotNetBar.TabControlPanel();
            this.plotTabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.groupBoxPlot = new DevComponents.DotNetBar.GroupPanel();
            this.tabControlPlot = new DevComponents.DotNetBar.TabControl();
            this.tabDomainAxis = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItemDomainAxis = new DevComponents.DotNetBar.TabItem(this.components);
            this.groupPanel2 = new DevComponents.DotNetBar.GroupPanel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.textBoxDomainAxisTitle = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.textBoxDomainAxisFont = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.bottonDomainAxisSelFont = new DevComponents.DotNetBar.ButtonX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.textBoxDomainAxisColor = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonDomainAxisSelColor = new DevComponents.DotNetBar.ButtonX();
            this.groupBoxOther = new DevComponents.DotNetBar.GroupPanel();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabDomainTick = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItemDomainTick = new DevComponents.DotNetBar.TabItem(this.components);
            this.ckbShowTickLabel = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.label8 = new DevComponents.DotNetBar.LabelX();
            this.textBoxDomainTickFont = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonDomainTickSelFont = new DevComponents.DotNetBar.ButtonX();
            this.ckbShowTickMarks = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabRangeY = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItemRangeY = new DevComponents.DotNetBar.TabItem(this.components);
            this.groupPanel4 = new DevComponents.DotNetBar.GroupPanel();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.textBoxRangeYTitle = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.textBoxRangeYFont = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonRangeYSelFont = new DevComponents.DotNetBar.ButtonX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.textBoxRangeYColor = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonRangeYSelColor = new DevComponents.DotNetBar.ButtonX();
            this.groupPanel3 = new DevComponents.DotNetBar.GroupPanel();
            this.tabControl2 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.ckbRangeYShowTickLabel = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.textBoxRangeYTickFont = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonRangeTickSelFont = new DevComponents.DotNetBar.ButtonX();
            this.ckbRangeYTickMarks = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabRangeYRange = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItemRangeYRange = new DevComponents.DotNetBar.TabItem(this.components);
            this.ckbAutoAdjustRangeY = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.label13 = new DevComponents.DotNetBar.LabelX();
            this.textBoxMiniRangeY = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label14 = new DevComponents.DotNetBar.LabelX();
            this.textBoxMaxiRangeY = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tabRangeY2 = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItemRangeY2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.groupPanel6 = new DevComponents.DotNetBar.GroupPanel();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.textBoxRangeY2Title = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.textBoxRangeY2Font = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnRangeY2SelFont = new DevComponents.DotNetBar.ButtonX();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.textBoxRangeY2Color = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnRangeY2SelColor = new DevComponents.DotNetBar.ButtonX();
            this.groupPanel5 = new DevComponents.DotNetBar.GroupPanel();
            this.tabControl3 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItem3 = new DevComponents.DotNetBar.TabItem(this.components);
            this.ckbRangeY2ShowTickLabel = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.textBoxRangeY2TickFont = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnRangeY2SelTickLabelFont = new DevComponents.DotNetBar.ButtonX();
            this.ckbRangeY2TickMarks = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItem2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.ckbAutoAdjustRangeY2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.textBoxMiniRangeY2 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.textBoxMaxiRangeY2 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tabAppearance = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItemAppearance = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControl4 = new DevComponents.DotNetBar.TabControl();
            this.tabPageChart = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItemPageChart = new DevComponents.DotNetBar.TabItem(this.components);
            this.groupBoxAppChart = new DevComponents.DotNetBar.GroupPanel();
            this.label21 = new DevComponents.DotNetBar.LabelX();
            this.ckbAppBackColor = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.label22 = new DevComponents.DotNetBar.LabelX();
            this.ckbAppBorderLineStyle = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.label23 = new DevComponents.DotNetBar.LabelX();
            this.ckbAppBorderLineColor = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.label24 = new DevComponents.DotNetBar.LabelX();
            this.ckbAppBorderLineWidth = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX21 = new DevComponents.DotNetBar.LabelX();
            this.ckbLegendDisplay = new System.Windows.Forms.CheckBox();
            this.labelX20 = new DevComponents.DotNetBar.LabelX();
            this.textBoxLegendFont = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnSelectLegFont = new DevComponents.DotNetBar.ButtonX();
            this.labelX22 = new DevComponents.DotNetBar.LabelX();
            this.chkXAxisGridView = new System.Windows.Forms.CheckBox();
            this.labelX23 = new DevComponents.DotNetBar.LabelX();
            this.chkYAxisGridView = new System.Windows.Forms.CheckBox();
            this.labelX24 = new DevComponents.DotNetBar.LabelX();
            this.chkY2AxisGridView = new System.Windows.Forms.CheckBox();
            this.tabPageChartArea = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItemPageChartArea = new DevComponents.DotNetBar.TabItem(this.components);
            this.groupBoxChartArea = new DevComponents.DotNetBar.GroupPanel();
            this.labelX15 = new DevComponents.DotNetBar.LabelX();
            this.ckbChartAreaBackColor = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX16 = new DevComponents.DotNetBar.LabelX();
            this.ckbChartAreaBorderStyle = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX17 = new DevComponents.DotNetBar.LabelX();
            this.ckbChartAreaBorderColor = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.ckbChartAreaBorderWidth = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tabPageSeries = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItemPageSeries = new DevComponents.DotNetBar.TabItem(this.components);
            this.groupBoxSeriesColor = new DevComponents.DotNetBar.GroupPanel();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.labelX18 = new DevComponents.DotNetBar.LabelX();
            this.labelColor = new DevComponents.DotNetBar.LabelX();
            this.labelX19 = new DevComponents.DotNetBar.LabelX();
            this.labelSymbol = new DevComponents.DotNetBar.LabelX();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.highlighter = new DevComponents.DotNetBar.Validator.Highlighter(this.components);
            this.styleManager = new DevComponents.DotNetBar.StyleManager(this.components);
            this.panelEx.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabTitle.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.tabPlot.SuspendLayout();
            this.groupBoxPlot.SuspendLayout();
            this.tabControlPlot.SuspendLayout();
            this.tabDomainAxis.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.groupBoxOther.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabDomainTick.SuspendLayout();
            this.tabRangeY.SuspendLayout();
            this.groupPanel4.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.tabRangeYRange.SuspendLayout();
            this.tabRangeY2.SuspendLayout();
            this.groupPanel6.SuspendLayout();
            this.groupPanel5.SuspendLayout();
            this.tabControl3.SuspendLayout();
            this.tabControlPanel3.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.tabAppearance.SuspendLayout();
            this.tabControl4.SuspendLayout();
            this.tabPageChart.SuspendLayout();
            this.groupBoxAppChart.SuspendLayout();
            this.tabPageChartArea.SuspendLayout();
            this.groupBoxChartArea.SuspendLayout();
            this.tabPageSeries.SuspendLayout();
            this.groupBoxSeriesColor.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx
            // 
            this.panelEx.Controls.Add(this.tabControl);
            this.panelEx.Controls.Add(this.btnOK);
            this.panelEx.Controls.Add(this.btnCancel);
            this.panelEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx.Name = "panelEx";
            this.panelEx.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabTitle);
            this.tabControl.Controls.Add(this.tabPlot);
            this.tabControl.Controls.Add(this.tabAppearance);
            this.tabControl.Location = new System.Drawing.Point(6, 6);
            this.tabControl.Name = "tabControl";
            this.tabControl.Size = new System.Drawing.Size(468, 392);
            this.tabControl.TabIndex = 0;
            this.tabControl.Tabs.Add(this.titleTabItem);
            this.tabControl.Tabs.Add(this.plotTabItem);
            this.tabControl.Tabs.Add(this.tabItemAppearance);
            // 
            // tabTitle
            // 
            this.tabTitle.Controls.Add(this.groupPanel1);
            this.tabTitle.Name = "tabTitle";
            this.tabTitle.TabIndex = 0;
            this.tabTitle.TabItem = this.titleTabItem;
            // 
            // titleTabItem
            // 
            this.titleTabItem.AttachedControl = this.tabTitle;
            this.titleTabItem.Name = "titleTabItem";
            this.titleTabItem.Text = "Title";
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.label1);
            this.groupPanel1.Controls.Add(this.ckbShowTitle);
            this.groupPanel1.Controls.Add(this.label2);
            this.groupPanel1.Controls.Add(this.textBoxTitleText);
            this.groupPanel1.Controls.Add(this.label3);
            this.groupPanel1.Controls.Add(this.textBoxTitleFont);
            this.groupPanel1.Controls.Add(this.btnTitleSelectFont);
            this.groupPanel1.Controls.Add(this.label4);
            this.groupPanel1.Controls.Add(this.textBoxTitleColor);
            this.groupPanel1.Controls.Add(this.btnTitleSelectColor);
            this.groupPanel1.Location = new System.Drawing.Point(8, 8);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(444, 150);
            this.groupPanel1.TabIndex = 0;
            this.groupPanel1.Text = "Chart Title";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Show title:";
            // 
            // ckbShowTitle
            // 
            this.ckbShowTitle.Location = new System.Drawing.Point(110, 22);
            this.ckbShowTitle.Name = "ckbShowTitle";
            this.ckbShowTitle.Size = new System.Drawing.Size(22, 22);
            this.ckbShowTitle.TabIndex = 1;
            this.ckbShowTitle.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "Text:";
            // 
            // textBoxTitleText
            // 
            this.textBoxTitleText.Location = new System.Drawing.Point(110, 52);
            this.textBoxTitleText.Name = "textBoxTitleText";
            this.textBoxTitleText.Size = new System.Drawing.Size(310, 20);
            this.textBoxTitleText.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "Font:";
            // 
            // textBoxTitleFont
            // 
            this.textBoxTitleFont.Location = new System.Drawing.Point(110, 84);
            this.textBoxTitleFont.Name = "textBoxTitleFont";
            this.textBoxTitleFont.Size = new System.Drawing.Size(216, 20);
            this.textBoxTitleFont.TabIndex = 5;
            // 
            // btnTitleSelectFont
            // 
            this.btnTitleSelectFont.Location = new System.Drawing.Point(336, 82);
            this.btnTitleSelectFont.Name = "btnTitleSelectFont";
            this.btnTitleSelectFont.Size = new System.Drawing.Size(84, 24);
            this.btnTitleSelectFont.TabIndex = 6;
            this.btnTitleSelectFont.Text = "Select...";
            this.btnTitleSelectFont.Click += new System.EventHandler(this.btnTitleSelectFont_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 118);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(95, 20);
            this.label4.TabIndex = 7;
            this.label4.Text = "Color:";
            // 
            // textBoxTitleColor
            // 
            this.textBoxTitleColor.Location = new System.Drawing.Point(110, 116);
            this.textBoxTitleColor.Name = "textBoxTitleColor";
            this.textBoxTitleColor.Size = new System.Drawing.Size(216, 20);
            this.textBoxTitleColor.TabIndex = 8;
            // 
            // btnTitleSelectColor
            // 
            this.btnTitleSelectColor.Location = new System.Drawing.Point(336, 114);
            this.btnTitleSelectColor.Name = "btnTitleSelectColor";
            this.btnTitleSelectColor.Size = new System.Drawing.Size(84, 24);
            this.btnTitleSelectColor.TabIndex = 9;
            this.btnTitleSelectColor.Text = "Select...";
            this.btnTitleSelectColor.Click += new System.EventHandler(this.btnTitleSelectColor_Click);
            // 
            // tabPlot
            // 
            this.tabPlot.Controls.Add(this.groupBoxPlot);
            this.tabPlot.Name = "tabPlot";
            this.tabPlot.TabIndex = 1;
            this.tabPlot.TabItem = this.plotTabItem;
            // 
            // plotTabItem
            // 
            this.plotTabItem.AttachedControl = this.tabPlot;
            this.plotTabItem.Name = "plotTabItem";
            this.plotTabItem.Text = "Plot";
            // 
            // groupBoxPlot
            // 
            this.groupBoxPlot.Controls.Add(this.tabControlPlot);
            this.groupBoxPlot.Location = new System.Drawing.Point(8, 8);
            this.groupBoxPlot.Name = "groupBoxPlot";
            this.groupBoxPlot.Size = new System.Drawing.Size(444, 346);
            this.groupBoxPlot.TabIndex = 0;
            this.groupBoxPlot.Text = "Axes";
            // 
            // tabControlPlot
            // 
            this.tabControlPlot.Controls.Add(this.tabDomainAxis);
            this.tabControlPlot.Controls.Add(this.tabRangeY);
            this.tabControlPlot.Controls.Add(this.tabRangeY2);
            this.tabControlPlot.Location = new System.Drawing.Point(8, 20);
            this.tabControlPlot.Name = "tabControlPlot";
            this.tabControlPlot.Size = new System.Drawing.Size(428, 318);
            this.tabControlPlot.TabIndex = 0;
            this.tabControlPlot.Tabs.Add(this.tabItemDomainAxis);
            this.tabControlPlot.Tabs.Add(this.tabItemRangeY);
            this.tabControlPlot.Tabs.Add(this.tabItemRangeY2);
            // 
            // tabDomainAxis
            // 
            this.tabDomainAxis.Controls.Add(this.groupPanel2);
            this.tabDomainAxis.Controls.Add(this.groupBoxOther);
            this.tabDomainAxis.Name = "tabDomainAxis";
            this.tabDomainAxis.TabIndex = 0;
            this.tabDomainAxis.TabItem = this.tabItemDomainAxis;
            // 
            // tabItemDomainAxis
            // 
            this.tabItemDomainAxis.AttachedControl = this.tabDomainAxis;
            this.tabItemDomainAxis.Name = "tabItemDomainAxis";
            this.tabItemDomainAxis.Text = "X Axis";
            // 
            // groupPanel2
            // 
            this.groupPanel2.Controls.Add(this.labelX1);
            this.groupPanel2.Controls.Add(this.textBoxDomainAxisTitle);
            this.groupPanel2.Controls.Add(this.labelX2);
            this.groupPanel2.Controls.Add(this.textBoxDomainAxisFont);
            this.groupPanel2.Controls.Add(this.bottonDomainAxisSelFont);
            this.groupPanel2.Controls.Add(this.labelX3);
            this.groupPanel2.Controls.Add(this.textBoxDomainAxisColor);
            this.groupPanel2.Controls.Add(this.buttonDomainAxisSelColor);
            this.groupPanel2.Location = new System.Drawing.Point(6, 6);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(408, 116);
            this.groupPanel2.TabIndex = 0;
            this.groupPanel2.Text = "Domain Axis";
            // 
            // labelX1
            // 
            this.labelX1.Location = new System.Drawing.Point(10, 22);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(70, 20);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Title:";
            // 
            // textBoxDomainAxisTitle
            // 
            this.textBoxDomainAxisTitle.Location = new System.Drawing.Point(84, 20);
            this.textBoxDomainAxisTitle.Name = "textBoxDomainAxisTitle";
            this.textBoxDomainAxisTitle.Size = new System.Drawing.Size(306, 20);
            this.textBoxDomainAxisTitle.TabIndex = 1;
            // 
            // labelX2
            // 
            this.labelX2.Location = new System.Drawing.Point(10, 52);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(70, 20);
            this.labelX2.TabIndex = 2;
            this.labelX2.Text = "Font:";
            // 
            // textBoxDomainAxisFont
            // 
            this.textBoxDomainAxisFont.Location = new System.Drawing.Point(84, 50);
            this.textBoxDomainAxisFont.Name = "textBoxDomainAxisFont";
            this.textBoxDomainAxisFont.Size = new System.Drawing.Size(212, 20);
            this.textBoxDomainAxisFont.TabIndex = 3;
            // 
            // bottonDomainAxisSelFont
            // 
            this.bottonDomainAxisSelFont.Location = new System.Drawing.Point(306, 48);
            this.bottonDomainAxisSelFont.Name = "bottonDomainAxisSelFont";
            this.bottonDomainAxisSelFont.Size = new System.Drawing.Size(84, 24);
            this.bottonDomainAxisSelFont.TabIndex = 4;
            this.bottonDomainAxisSelFont.Text = "Select...";
            this.bottonDomainAxisSelFont.Click += new System.EventHandler(this.bottonDomainAxisSelFont_Click);
            // 
            // labelX3
            // 
            this.labelX3.Location = new System.Drawing.Point(10, 82);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(70, 20);
            this.labelX3.TabIndex = 5;
            this.labelX3.Text = "Color:";
            // 
            // textBoxDomainAxisColor
            // 
            this.textBoxDomainAxisColor.Location = new System.Drawing.Point(84, 80);
            this.textBoxDomainAxisColor.Name = "textBoxDomainAxisColor";
            this.textBoxDomainAxisColor.Size = new System.Drawing.Size(212, 20);
            this.textBoxDomainAxisColor.TabIndex = 6;
            // 
            // buttonDomainAxisSelColor
            // 
            this.buttonDomainAxisSelColor.Location = new System.Drawing.Point(306, 78);
            this.buttonDomainAxisSelColor.Name = "buttonDomainAxisSelColor";
            this.buttonDomainAxisSelColor.Size = new System.Drawing.Size(84, 24);
            this.buttonDomainAxisSelColor.TabIndex = 7;
            this.buttonDomainAxisSelColor.Text = "Select...";
            this.buttonDomainAxisSelColor.Click += new System.EventHandler(this.buttonDomainAxisSelColor_Click);
            // 
            // groupBoxOther
            // 
            this.groupBoxOther.Controls.Add(this.tabControl1);
            this.groupBoxOther.Location = new System.Drawing.Point(6, 126);
            this.groupBoxOther.Name = "groupBoxOther";
            this.groupBoxOther.Size = new System.Drawing.Size(408, 160);
            this.groupBoxOther.TabIndex = 1;
            this.groupBoxOther.Text = "Other";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabDomainTick);
            this.tabControl1.Location = new System.Drawing.Point(8, 20);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(392, 132);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.Tabs.Add(this.tabItemDomainTick);
            // 
            // tabDomainTick
            // 
            this.tabDomainTick.Controls.Add(this.ckbShowTickLabel);
            this.tabDomainTick.Controls.Add(this.label8);
            this.tabDomainTick.Controls.Add(this.textBoxDomainTickFont);
            this.tabDomainTick.Controls.Add(this.buttonDomainTickSelFont);
            this.tabDomainTick.Controls.Add(this.ckbShowTickMarks);
            this.tabDomainTick.Name = "tabDomainTick";
            this.tabDomainTick.TabIndex = 0;
            this.tabDomainTick.TabItem = this.tabItemDomainTick;
            // 
            // tabItemDomainTick
            // 
            this.tabItemDomainTick.AttachedControl = this.tabDomainTick;
            this.tabItemDomainTick.Name = "tabItemDomainTick";
            this.tabItemDomainTick.Text = "Ticks";
            // 
            // ckbShowTickLabel
            // 
            this.ckbShowTickLabel.Location = new System.Drawing.Point(8, 8);
            this.ckbShowTickLabel.Name = "ckbShowTickLabel";
            this.ckbShowTickLabel.Size = new System.Drawing.Size(200, 22);
            this.ckbShowTickLabel.TabIndex = 0;
            this.ckbShowTickLabel.Text = "Show tick labels";
            this.ckbShowTickLabel.CheckedChanged += new System.EventHandler(this.ckbShowTickLabel_CheckedChanged);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 38);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 20);
            this.label8.TabIndex = 1;
            this.label8.Text = "Tick label font:";
            // 
            // textBoxDomainTickFont
            // 
            this.textBoxDomainTickFont.Location = new System.Drawing.Point(110, 36);
            this.textBoxDomainTickFont.Name = "textBoxDomainTickFont";
            this.textBoxDomainTickFont.Size = new System.Drawing.Size(170, 20);
            this.textBoxDomainTickFont.TabIndex = 2;
            // 
            // buttonDomainTickSelFont
            // 
            this.buttonDomainTickSelFont.Location = new System.Drawing.Point(290, 34);
            this.buttonDomainTickSelFont.Name = "buttonDomainTickSelFont";
            this.buttonDomainTickSelFont.Size = new System.Drawing.Size(84, 24);
            this.buttonDomainTickSelFont.TabIndex = 3;
            this.buttonDomainTickSelFont.Text = "Select...";
            this.buttonDomainTickSelFont.Click += new System.EventHandler(this.buttonDomainTickSelFont_Click);
            // 
            // ckbShowTickMarks
            // 
            this.ckbShowTickMarks.Location = new System.Drawing.Point(8, 66);
            this.ckbShowTickMarks.Name = "ckbShowTickMarks";
            this.ckbShowTickMarks.Size = new System.Drawing.Size(200, 22);
            this.ckbShowTickMarks.TabIndex = 4;
            this.ckbShowTickMarks.Text = "Show tick marks";
            // 
            // tabRangeY
            // 
            this.tabRangeY.Controls.Add(this.groupPanel4);
            this.tabRangeY.Controls.Add(this.groupPanel3);
            this.tabRangeY.Name = "tabRangeY";
            this.tabRangeY.TabIndex = 1;
            this.tabRangeY.TabItem = this.tabItemRangeY;
            // 
            // tabItemRangeY
            // 
            this.tabItemRangeY.AttachedControl = this.tabRangeY;
            this.tabItemRangeY.Name = "tabItemRangeY";
            this.tabItemRangeY.Text = "Y Axis";
            // 
            // groupPanel4
            // 
            this.groupPanel4.Controls.Add(this.labelX5);
            this.groupPanel4.Controls.Add(this.textBoxRangeYTitle);
            this.groupPanel4.Controls.Add(this.labelX6);
            this.groupPanel4.Controls.Add(this.textBoxRangeYFont);
            this.groupPanel4.Controls.Add(this.buttonRangeYSelFont);
            this.groupPanel4.Controls.Add(this.labelX7);
            this.groupPanel4.Controls.Add(this.textBoxRangeYColor);
            this.groupPanel4.Controls.Add(this.buttonRangeYSelColor);
            this.groupPanel4.Location = new System.Drawing.Point(6, 6);
            this.groupPanel4.Name = "groupPanel4";
            this.groupPanel4.Size = new System.Drawing.Size(408, 116);
            this.groupPanel4.TabIndex = 0;
            this.groupPanel4.Text = "Range Axis";
            // 
            // labelX5
            // 
            this.labelX5.Location = new System.Drawing.Point(10, 22);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(70, 20);
            this.labelX5.TabIndex = 0;
            this.labelX5.Text = "Title:";
            // 
            // textBoxRangeYTitle
            // 
            this.textBoxRangeYTitle.Location = new System.Drawing.Point(84, 20);
            this.textBoxRangeYTitle.Name = "textBoxRangeYTitle";
            this.textBoxRangeYTitle.Size = new System.Drawing.Size(306, 20);
            this.textBoxRangeYTitle.TabIndex = 1;
            // 
            // labelX6
            // 
            this.labelX6.Location = new System.Drawing.Point(10, 52);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(70, 20);
            this.labelX6.TabIndex = 2;
            this.labelX6.Text = "Font:";
            // 
            // textBoxRangeYFont
            // 
            this.textBoxRangeYFont.Location = new System.Drawing.Point(84, 50);
            this.textBoxRangeYFont.Name = "textBoxRangeYFont";
            this.textBoxRangeYFont.Size = new System.Drawing.Size(212, 20);
            this.textBoxRangeYFont.TabIndex = 3;
            // 
            // buttonRangeYSelFont
            // 
            this.buttonRangeYSelFont.Location = new System.Drawing.Point(306, 48);
            this.buttonRangeYSelFont.Name = "buttonRangeYSelFont";
            this.buttonRangeYSelFont.Size = new System.Drawing.Size(84, 24);
            this.buttonRangeYSelFont.TabIndex = 4;
            this.buttonRangeYSelFont.Text = "Select...";
            this.buttonRangeYSelFont.Click += new System.EventHandler(this.buttonRangeYSelFont_Click);
            // 
            // labelX7
            // 
            this.labelX7.Location = new System.Drawing.Point(10, 82);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(70, 20);
            this.labelX7.TabIndex = 5;
            this.labelX7.Text = "Color:";
            // 
            // textBoxRangeYColor
            // 
            this.textBoxRangeYColor.Location = new System.Drawing.Point(84, 80);
            this.textBoxRangeYColor.Name = "textBoxRangeYColor";
            this.textBoxRangeYColor.Size = new System.Drawing.Size(212, 20);
            this.textBoxRangeYColor.TabIndex = 6;
            // 
            // buttonRangeYSelColor
            // 
            this.buttonRangeYSelColor.Location = new System.Drawing.Point(306, 78);
            this.buttonRangeYSelColor.Name = "buttonRangeYSelColor";
            this.buttonRangeYSelColor.Size = new System.Drawing.Size(84, 24);
            this.buttonRangeYSelColor.TabIndex = 7;
            this.buttonRangeYSelColor.Text = "Select...";
            this.buttonRangeYSelColor.Click += new System.EventHandler(this.buttonRangeYSelColor_Click);
            // 
            // groupPanel3
            // 
            this.groupPanel3.Controls.Add(this.tabControl2);
            this.groupPanel3.Location = new System.Drawing.Point(6, 126);
            this.groupPanel3.Name = "groupPanel3";
            this.groupPanel3.Size = new System.Drawing.Size(408, 160);
            this.groupPanel3.TabIndex = 1;
            this.groupPanel3.Text = "Other";
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabControlPanel1);
            this.tabControl2.Controls.Add(this.tabRangeYRange);
            this.tabControl2.Location = new System.Drawing.Point(8, 20);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.Size = new System.Drawing.Size(392, 132);
            this.tabControl2.TabIndex = 0;
            this.tabControl2.Tabs.Add(this.tabItem1);
            this.tabControl2.Tabs.Add(this.tabItemRangeYRange);
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.ckbRangeYShowTickLabel);
            this.tabControlPanel1.Controls.Add(this.labelX4);
            this.tabControlPanel1.Controls.Add(this.textBoxRangeYTickFont);
            this.tabControlPanel1.Controls.Add(this.buttonRangeTickSelFont);
            this.tabControlPanel1.Controls.Add(this.ckbRangeYTickMarks);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.TabIndex = 0;
            this.tabControlPanel1.TabItem = this.tabItem1;
            // 
            // tabItem1
            // 
            this.tabItem1.AttachedControl = this.tabControlPanel1;
            this.tabItem1.Name = "tabItem1";
            this.tabItem1.Text = "Ticks";
            // 
            // ckbRangeYShowTickLabel
            // 
            this.ckbRangeYShowTickLabel.Location = new System.Drawing.Point(8, 8);
            this.ckbRangeYShowTickLabel.Name = "ckbRangeYShowTickLabel";
            this.ckbRangeYShowTickLabel.Size = new System.Drawing.Size(200, 22);
            this.ckbRangeYShowTickLabel.TabIndex = 0;
            this.ckbRangeYShowTickLabel.Text = "Show tick labels";
            this.ckbRangeYShowTickLabel.CheckedChanged += new System.EventHandler(this.ckbRangeYShowTickLabel_CheckedChanged);
            // 
            // labelX4
            // 
            this.labelX4.Location = new System.Drawing.Point(8, 38);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(100, 20);
            this.labelX4.TabIndex = 1;
            this.labelX4.Text = "Tick label font:";
            // 
            // textBoxRangeYTickFont
            // 
            this.textBoxRangeYTickFont.Location = new System.Drawing.Point(110, 36);
            this.textBoxRangeYTickFont.Name = "textBoxRangeYTickFont";
            this.textBoxRangeYTickFont.Size = new System.Drawing.Size(170, 20);
            this.textBoxRangeYTickFont.TabIndex = 2;
            // 
            // buttonRangeTickSelFont
            // 
            this.buttonRangeTickSelFont.Location = new System.Drawing.Point(290, 34);
            this.buttonRangeTickSelFont.Name = "buttonRangeTickSelFont";
            this.buttonRangeTickSelFont.Size = new System.Drawing.Size(84, 24);
            this.buttonRangeTickSelFont.TabIndex = 3;
            this.buttonRangeTickSelFont.Text = "Select...";
            this.buttonRangeTickSelFont.Click += new System.EventHandler(this.buttonRangeYTickSelFont_Click);
            // 
            // ckbRangeYTickMarks
            // 
            this.ckbRangeYTickMarks.Location = new System.Drawing.Point(8, 66);
            this.ckbRangeYTickMarks.Name = "ckbRangeYTickMarks";
            this.ckbRangeYTickMarks.Size = new System.Drawing.Size(200, 22);
            this.ckbRangeYTickMarks.TabIndex = 4;
            this.ckbRangeYTickMarks.Text = "Show tick marks";
            // 
            // tabRangeYRange
            // 
            this.tabRangeYRange.Controls.Add(this.ckbAutoAdjustRangeY);
            this.tabRangeYRange.Controls.Add(this.label13);
            this.tabRangeYRange.Controls.Add(this.textBoxMiniRangeY);
            this.tabRangeYRange.Controls.Add(this.label14);
            this.tabRangeYRange.Controls.Add(this.textBoxMaxiRangeY);
            this.tabRangeYRange.Name = "tabRangeYRange";
            this.tabRangeYRange.TabIndex = 1;
            this.tabRangeYRange.TabItem = this.tabItemRangeYRange;
            // 
            // tabItemRangeYRange
            // 
            this.tabItemRangeYRange.AttachedControl = this.tabRangeYRange;
            this.tabItemRangeYRange.Name = "tabItemRangeYRange";
            this.tabItemRangeYRange.Text = "Range";
            // 
            // ckbAutoAdjustRangeY
            // 
            this.ckbAutoAdjustRangeY.Location = new System.Drawing.Point(8, 8);
            this.ckbAutoAdjustRangeY.Name = "ckbAutoAdjustRangeY";
            this.ckbAutoAdjustRangeY.Size = new System.Drawing.Size(200, 22);
            this.ckbAutoAdjustRangeY.TabIndex = 0;
            this.ckbAutoAdjustRangeY.Text = "Auto-adjust range";
            this.ckbAutoAdjustRangeY.CheckedChanged += new System.EventHandler(this.ckbAutoAdjustRangeY_CheckedChanged);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(8, 38);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(100, 20);
            this.label13.TabIndex = 1;
            this.label13.Text = "Minimum:";
            // 
            // textBoxMiniRangeY
            // 
            this.textBoxMiniRangeY.Location = new System.Drawing.Point(110, 36);
            this.textBoxMiniRangeY.Name = "textBoxMiniRangeY";
            this.textBoxMiniRangeY.Size = new System.Drawing.Size(120, 20);
            this.textBoxMiniRangeY.TabIndex = 2;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(8, 68);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(100, 20);
            this.label14.TabIndex = 3;
            this.label14.Text = "Maximum:";
            // 
            // textBoxMaxiRangeY
            // 
            this.textBoxMaxiRangeY.Location = new System.Drawing.Point(110, 66);
            this.textBoxMaxiRangeY.Name = "textBoxMaxiRangeY";
            this.textBoxMaxiRangeY.Size = new System.Drawing.Size(120, 20);
            this.textBoxMaxiRangeY.TabIndex = 4;
            // 
            // tabRangeY2
            // 
            this.tabRangeY2.Controls.Add(this.groupPanel6);
            this.tabRangeY2.Controls.Add(this.groupPanel5);
            this.tabRangeY2.Name = "tabRangeY2";
            this.tabRangeY2.TabIndex = 2;
            this.tabRangeY2.TabItem = this.tabItemRangeY2;
            // 
            // tabItemRangeY2
            // 
            this.tabItemRangeY2.AttachedControl = this.tabRangeY2;
            this.tabItemRangeY2.Name = "tabItemRangeY2";
            this.tabItemRangeY2.Text = "Y2 Axis";
            // 
            // groupPanel6
            // 
            this.groupPanel6.Controls.Add(this.labelX11);
            this.groupPanel6.Controls.Add(this.textBoxRangeY2Title);
            this.groupPanel6.Controls.Add(this.labelX12);
            this.groupPanel6.Controls.Add(this.textBoxRangeY2Font);
            this.groupPanel6.Controls.Add(this.btnRangeY2SelFont);
            this.groupPanel6.Controls.Add(this.labelX13);
            this.groupPanel6.Controls.Add(this.textBoxRangeY2Color);
            this.groupPanel6.Controls.Add(this.btnRangeY2SelColor);
            this.groupPanel6.Location = new System.Drawing.Point(6, 6);
            this.groupPanel6.Name = "groupPanel6";
            this.groupPanel6.Size = new System.Drawing.Size(408, 116);
            this.groupPanel6.TabIndex = 0;
            this.groupPanel6.Text = "Range Axis (Y2)";
            // 
            // labelX11
            // 
            this.labelX11.Location = new System.Drawing.Point(10, 22);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(70, 20);
            this.labelX11.TabIndex = 0;
            this.labelX11.Text = "Title:";
            // 
            // textBoxRangeY2Title
            // 
            this.textBoxRangeY2Title.Location = new System.Drawing.Point(84, 20);
            this.textBoxRangeY2Title.Name = "textBoxRangeY2Title";
            this.textBoxRangeY2Title.Size = new System.Drawing.Size(306, 20);
            this.textBoxRangeY2Title.TabIndex = 1;
            // 
            // labelX12
            // 
            this.labelX12.Location = new System.Drawing.Point(10, 52);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(70, 20);
            this.labelX12.TabIndex = 2;
            this.labelX12.Text = "Font:";
            // 
            // textBoxRangeY2Font
            // 
            this.textBoxRangeY2Font.Location = new System.Drawing.Point(84, 50);
            this.textBoxRangeY2Font.Name = "textBoxRangeY2Font";
            this.textBoxRangeY2Font.Size = new System.Drawing.Size(212, 20);
            this.textBoxRangeY2Font.TabIndex = 3;
            // 
            // btnRangeY2SelFont
            // 
            this.btnRangeY2SelFont.Location = new System.Drawing.Point(306, 48);
            this.btnRangeY2SelFont.Name = "btnRangeY2SelFont";
            this.btnRangeY2SelFont.Size = new System.Drawing.Size(84, 24);
            this.btnRangeY2SelFont.TabIndex = 4;
            this.btnRangeY2SelFont.Text = "Select...";
            this.btnRangeY2SelFont.Click += new System.EventHandler(this.btnRangeY2SelFont_Click);
            // 
            // labelX13
            // 
            this.labelX13.Location = new System.Drawing.Point(10, 82);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(70, 20);
            this.labelX13.TabIndex = 5;
            this.labelX13.Text = "Color:";
            // 
            // textBoxRangeY2Color
            // 
            this.textBoxRangeY2Color.Location = new System.Drawing.Point(84, 80);
            this.textBoxRangeY2Color.Name = "textBoxRangeY2Color";
            this.textBoxRangeY2Color.Size = new System.Drawing.Size(212, 20);
            this.textBoxRangeY2Color.TabIndex = 6;
            // 
            // btnRangeY2SelColor
            // 
            this.btnRangeY2SelColor.Location = new System.Drawing.Point(306, 78);
            this.btnRangeY2SelColor.Name = "btnRangeY2SelColor";
            this.btnRangeY2SelColor.Size = new System.Drawing.Size(84, 24);
            this.btnRangeY2SelColor.TabIndex = 7;
            this.btnRangeY2SelColor.Text = "Select...";
            this.btnRangeY2SelColor.Click += new System.EventHandler(this.btnRangeY2SelColor_Click);
            // 
            // groupPanel5
            // 
            this.groupPanel5.Controls.Add(this.tabControl3);
            this.groupPanel5.Location = new System.Drawing.Point(6, 126);
            this.groupPanel5.Name = "groupPanel5";
            this.groupPanel5.Size = new System.Drawing.Size(408, 160);
            this.groupPanel5.TabIndex = 1;
            this.groupPanel5.Text = "Other";
            // 
            // tabControl3
            // 
            this.tabControl3.Controls.Add(this.tabControlPanel3);
            this.tabControl3.Controls.Add(this.tabControlPanel2);
            this.tabControl3.Location = new System.Drawing.Point(8, 20);
            this.tabControl3.Name = "tabControl3";
            this.tabControl3.Size = new System.Drawing.Size(392, 132);
            this.tabControl3.TabIndex = 0;
            this.tabControl3.Tabs.Add(this.tabItem3);
            this.tabControl3.Tabs.Add(this.tabItem2);
            // 
            // tabControlPanel3
            // 
            this.tabControlPanel3.Controls.Add(this.ckbRangeY2ShowTickLabel);
            this.tabControlPanel3.Controls.Add(this.labelX10);
            this.tabControlPanel3.Controls.Add(this.textBoxRangeY2TickFont);
            this.tabControlPanel3.Controls.Add(this.btnRangeY2SelTickLabelFont);
            this.tabControlPanel3.Controls.Add(this.ckbRangeY2TickMarks);
            this.tabControlPanel3.Name = "tabControlPanel3";
            this.tabControlPanel3.TabIndex = 0;
            this.tabControlPanel3.TabItem = this.tabItem3;
            // 
            // tabItem3
            // 
            this.tabItem3.AttachedControl = this.tabControlPanel3;
            this.tabItem3.Name = "tabItem3";
            this.tabItem3.Text = "Ticks";
            // 
            // ckbRangeY2ShowTickLabel
            // 
            this.ckbRangeY2ShowTickLabel.Location = new System.Drawing.Point(8, 8);
            this.ckbRangeY2ShowTickLabel.Name = "ckbRangeY2ShowTickLabel";
            this.ckbRangeY2ShowTickLabel.Size = new System.Drawing.Size(200, 22);
            this.ckbRangeY2ShowTickLabel.TabIndex = 0;
            this.ckbRangeY2ShowTickLabel.Text = "Show tick labels";
            this.ckbRangeY2ShowTickLabel.CheckedChanged += new System.EventHandler(this.ckbRangeY2ShowTickLabel_CheckedChanged);
            // 
            // labelX10
            // 
            this.labelX10.Location = new System.Drawing.Point(8, 38);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(100, 20);
            this.labelX10.TabIndex = 1;
            this.labelX10.Text = "Tick label font:";
            // 
            // textBoxRangeY2TickFont
            // 
            this.textBoxRangeY2TickFont.Location = new System.Drawing.Point(110, 36);
            this.textBoxRangeY2TickFont.Name = "textBoxRangeY2TickFont";
            this.textBoxRangeY2TickFont.Size = new System.Drawing.Size(170, 20);
            this.textBoxRangeY2TickFont.TabIndex = 2;
            // 
            // btnRangeY2SelTickLabelFont
            // 
            this.btnRangeY2SelTickLabelFont.Location = new System.Drawing.Point(290, 34);
            this.btnRangeY2SelTickLabelFont.Name = "btnRangeY2SelTickLabelFont";
            this.btnRangeY2SelTickLabelFont.Size = new System.Drawing.Size(84, 24);
            this.btnRangeY2SelTickLabelFont.TabIndex = 3;
            this.btnRangeY2SelTickLabelFont.Text = "Select...";
            this.btnRangeY2SelTickLabelFont.Click += new System.EventHandler(this.btnRangeY2SelTickLabelFont_Click);
            // 
            // ckbRangeY2TickMarks
            // 
            this.ckbRangeY2TickMarks.Location = new System.Drawing.Point(8, 66);
            this.ckbRangeY2TickMarks.Name = "ckbRangeY2TickMarks";
            this.ckbRangeY2TickMarks.Size = new System.Drawing.Size(200, 22);
            this.ckbRangeY2TickMarks.TabIndex = 4;
            this.ckbRangeY2TickMarks.Text = "Show tick marks";
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.ckbAutoAdjustRangeY2);
            this.tabControlPanel2.Controls.Add(this.labelX8);
            this.tabControlPanel2.Controls.Add(this.textBoxMiniRangeY2);
            this.tabControlPanel2.Controls.Add(this.labelX9);
            this.tabControlPanel2.Controls.Add(this.textBoxMaxiRangeY2);
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.TabIndex = 1;
            this.tabControlPanel2.TabItem = this.tabItem2;
            // 
            // tabItem2
            // 
            this.tabItem2.AttachedControl = this.tabControlPanel2;
            this.tabItem2.Name = "tabItem2";
            this.tabItem2.Text = "Range";
            // 
            // ckbAutoAdjustRangeY2
            // 
            this.ckbAutoAdjustRangeY2.Location = new System.Drawing.Point(8, 8);
            this.ckbAutoAdjustRangeY2.Name = "ckbAutoAdjustRangeY2";
            this.ckbAutoAdjustRangeY2.Size = new System.Drawing.Size(200, 22);
            this.ckbAutoAdjustRangeY2.TabIndex = 0;
            this.ckbAutoAdjustRangeY2.Text = "Auto-adjust range";
            this.ckbAutoAdjustRangeY2.CheckedChanged += new System.EventHandler(this.ckbAutoAdjustRangeY2_CheckedChanged);
            // 
            // labelX8
            // 
            this.labelX8.Location = new System.Drawing.Point(8, 38);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(100, 20);
            this.labelX8.TabIndex = 1;
            this.labelX8.Text = "Minimum:";
            // 
            // textBoxMiniRangeY2
            // 
            this.textBoxMiniRangeY2.Location = new System.Drawing.Point(110, 36);
            this.textBoxMiniRangeY2.Name = "textBoxMiniRangeY2";
            this.textBoxMiniRangeY2.Size = new System.Drawing.Size(120, 20);
            this.textBoxMiniRangeY2.TabIndex = 2;
            // 
            // labelX9
            // 
            this.labelX9.Location = new System.Drawing.Point(8, 68);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(100, 20);
            this.labelX9.TabIndex = 3;
            this.labelX9.Text = "Maximum:";
            // 
            // textBoxMaxiRangeY2
            // 
            this.textBoxMaxiRangeY2.Location = new System.Drawing.Point(110, 66);
            this.textBoxMaxiRangeY2.Name = "textBoxMaxiRangeY2";
            this.textBoxMaxiRangeY2.Size = new System.Drawing.Size(120, 20);
            this.textBoxMaxiRangeY2.TabIndex = 4;
            // 
            // tabAppearance
            // 
            this.tabAppearance.Controls.Add(this.tabControl4);
            this.tabAppearance.Name = "tabAppearance";
            this.tabAppearance.TabIndex = 2;
            this.tabAppearance.TabItem = this.tabItemAppearance;
            // 
            // tabItemAppearance
            // 
            this.tabItemAppearance.AttachedControl = this.tabAppearance;
            this.tabItemAppearance.Name = "tabItemAppearance";
            this.tabItemAppearance.Text = "Appearance";
            // 
            // tabControl4
            // 
            this.tabControl4.Controls.Add(this.tabPageChart);
            this.tabControl4.Controls.Add(this.tabPageChartArea);
            this.tabControl4.Controls.Add(this.tabPageSeries);
            this.tabControl4.Location = new System.Drawing.Point(8, 8);
            this.tabControl4.Name = "tabControl4";
            this.tabControl4.Size = new System.Drawing.Size(444, 346);
            this.tabControl4.TabIndex = 0;
            this.tabControl4.Tabs.Add(this.tabItemPageChart);
            this.tabControl4.Tabs.Add(this.tabItemPageChartArea);
            this.tabControl4.Tabs.Add(this.tabItemPageSeries);
            // 
            // tabPageChart
            // 
            this.tabPageChart.Controls.Add(this.groupBoxAppChart);
            this.tabPageChart.Name = "tabPageChart";
            this.tabPageChart.TabIndex = 0;
            this.tabPageChart.TabItem = this.tabItemPageChart;
            // 
            // tabItemPageChart
            // 
            this.tabItemPageChart.AttachedControl = this.tabPageChart;
            this.tabItemPageChart.Name = "tabItemPageChart";
            this.tabItemPageChart.Text = "Chart";
            // 
            // groupBoxAppChart
            // 
            this.groupBoxAppChart.Controls.Add(this.label21);
            this.groupBoxAppChart.Controls.Add(this.ckbAppBackColor);
            this.groupBoxAppChart.Controls.Add(this.label22);
            this.groupBoxAppChart.Controls.Add(this.ckbAppBorderLineStyle);
            this.groupBoxAppChart.Controls.Add(this.label23);
            this.groupBoxAppChart.Controls.Add(this.ckbAppBorderLineColor);
            this.groupBoxAppChart.Controls.Add(this.label24);
            this.groupBoxAppChart.Controls.Add(this.ckbAppBorderLineWidth);
            this.groupBoxAppChart.Controls.Add(this.labelX21);
            this.groupBoxAppChart.Controls.Add(this.ckbLegendDisplay);
            this.groupBoxAppChart.Controls.Add(this.labelX20);
            this.groupBoxAppChart.Controls.Add(this.textBoxLegendFont);
            this.groupBoxAppChart.Controls.Add(this.btnSelectLegFont);
            this.groupBoxAppChart.Controls.Add(this.labelX22);
            this.groupBoxAppChart.Controls.Add(this.chkXAxisGridView);
            this.groupBoxAppChart.Controls.Add(this.labelX23);
            this.groupBoxAppChart.Controls.Add(this.chkYAxisGridView);
            this.groupBoxAppChart.Controls.Add(this.labelX24);
            this.groupBoxAppChart.Controls.Add(this.chkY2AxisGridView);
            this.groupBoxAppChart.Location = new System.Drawing.Point(6, 6);
            this.groupBoxAppChart.Name = "groupBoxAppChart";
            this.groupBoxAppChart.Size = new System.Drawing.Size(424, 306);
            this.groupBoxAppChart.TabIndex = 0;
            this.groupBoxAppChart.Text = "Chart";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(10, 24);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(120, 20);
            this.label21.TabIndex = 0;
            this.label21.Text = "Background color:";
            // 
            // ckbAppBackColor
            // 
            this.ckbAppBackColor.FormattingEnabled = true;
            this.ckbAppBackColor.Items.AddRange(new object[] {
                        "White",
                        "Blue",
                        "Yellow",
                        "Red",
                        "Green",
                        "Gray",
                        "Transparent",
                        "Black",
                        "DarkGray",
                        "AliceBlue",
                        "Linen",
                        "Pink",
                        "Lime",
                        "WhiteSmoke",
                        "MidnightBlue",
                        "Bisque",
                        "DarkOrange",
                        "SlateGray"});
            this.ckbAppBackColor.Location = new System.Drawing.Point(140, 22);
            this.ckbAppBackColor.Name = "ckbAppBackColor";
            this.ckbAppBackColor.Size = new System.Drawing.Size(160, 21);
            this.ckbAppBackColor.TabIndex = 1;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(10, 54);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(120, 20);
            this.label22.TabIndex = 2;
            this.label22.Text = "Border style:";
            // 
            // ckbAppBorderLineStyle
            // 
            this.ckbAppBorderLineStyle.FormattingEnabled = true;
            this.ckbAppBorderLineStyle.Items.AddRange(new object[] {
                        "NotSet",
                        "Dash",
                        "DashDot",
                        "DashDotDot",
                        "Dot",
                        "Solid"});
            this.ckbAppBorderLineStyle.Location = new System.Drawing.Point(140, 52);
            this.ckbAppBorderLineStyle.Name = "ckbAppBorderLineStyle";
            this.ckbAppBorderLineStyle.Size = new System.Drawing.Size(160, 21);
            this.ckbAppBorderLineStyle.TabIndex = 3;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(10, 84);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(120, 20);
            this.label23.TabIndex = 4;
            this.label23.Text = "Border color:";
            // 
            // ckbAppBorderLineColor
            // 
            this.ckbAppBorderLineColor.FormattingEnabled = true;
            this.ckbAppBorderLineColor.Items.AddRange(new object[] {
                        "White",
                        "Blue",
                        "Yellow",
                        "Red",
                        "Green",
                        "Gray",
                        "Transparent",
                        "Black",
                        "DarkGray",
                        "AliceBlue",
                        "Linen",
                        "Pink",
                        "Lime",
                        "WhiteSmoke",
                        "MidnightBlue",
                        "Bisque",
                        "DarkOrange",
                        "SlateGray"});
            this.ckbAppBorderLineColor.Location = new System.Drawing.Point(140, 82);
            this.ckbAppBorderLineColor.Name = "ckbAppBorderLineColor";
            this.ckbAppBorderLineColor.Size = new System.Drawing.Size(160, 21);
            this.ckbAppBorderLineColor.TabIndex = 5;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(10, 114);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(120, 20);
            this.label24.TabIndex = 6;
            this.label24.Text = "Border width:";
            // 
            // ckbAppBorderLineWidth
            // 
            this.ckbAppBorderLineWidth.FormattingEnabled = true;
            this.ckbAppBorderLineWidth.Items.AddRange(new object[] {
                        "1",
                        "2",
                        "3",
                        "4",
                        "5"});
            this.ckbAppBorderLineWidth.Location = new System.Drawing.Point(140, 112);
            this.ckbAppBorderLineWidth.Name = "ckbAppBorderLineWidth";
            this.ckbAppBorderLineWidth.Size = new System.Drawing.Size(160, 21);
            this.ckbAppBorderLineWidth.TabIndex = 7;
            // 
            // labelX21
            // 
            this.labelX21.Location = new System.Drawing.Point(10, 148);
            this.labelX21.Name = "labelX21";
            this.labelX21.Size = new System.Drawing.Size(120, 20);
            this.labelX21.TabIndex = 8;
            this.labelX21.Text = "Show legend:";
            // 
            // ckbLegendDisplay
            // 
            this.ckbLegendDisplay.Location = new System.Drawing.Point(140, 146);
            this.ckbLegendDisplay.Name = "ckbLegendDisplay";
            this.ckbLegendDisplay.Size = new System.Drawing.Size(22, 22);
            this.ckbLegendDisplay.TabIndex = 9;
            this.ckbLegendDisplay.Text = "";
            // 
            // labelX20
            // 
            this.labelX20.Location = new System.Drawing.Point(10, 178);
            this.labelX20.Name = "labelX20";
            this.labelX20.Size = new System.Drawing.Size(120, 20);
            this.labelX20.TabIndex = 10;
            this.labelX20.Text = "Legend font:";
            // 
            // textBoxLegendFont
            // 
            this.textBoxLegendFont.Location = new System.Drawing.Point(140, 176);
            this.textBoxLegendFont.Name = "textBoxLegendFont";
            this.textBoxLegendFont.Size = new System.Drawing.Size(180, 20);
            this.textBoxLegendFont.TabIndex = 11;
            // 
            // btnSelectLegFont
            // 
            this.btnSelectLegFont.Location = new System.Drawing.Point(326, 174);
            this.btnSelectLegFont.Name = "btnSelectLegFont";
            this.btnSelectLegFont.Size = new System.Drawing.Size(84, 24);
            this.btnSelectLegFont.TabIndex = 12;
            this.btnSelectLegFont.Text = "Select...";
            this.btnSelectLegFont.Click += new System.EventHandler(this.btnSelectLegFont_Click);
            // 
            // labelX22
            // 
            this.labelX22.Location = new System.Drawing.Point(10, 212);
            this.labelX22.Name = "labelX22";
            this.labelX22.Size = new System.Drawing.Size(120, 20);
            this.labelX22.TabIndex = 13;
            this.labelX22.Text = "X axis grid:";
            // 
            // chkXAxisGridView
            // 
            this.chkXAxisGridView.Location = new System.Drawing.Point(140, 210);
            this.chkXAxisGridView.Name = "chkXAxisGridView";
            this.chkXAxisGridView.Size = new System.Drawing.Size(22, 22);
            this.chkXAxisGridView.TabIndex = 14;
            this.chkXAxisGridView.Text = "";
            // 
            // labelX23
            // 
            this.labelX23.Location = new System.Drawing.Point(10, 242);
            this.labelX23.Name = "labelX23";
            this.labelX23.Size = new System.Drawing.Size(120, 20);
            this.labelX23.TabIndex = 15;
            this.labelX23.Text = "Y axis grid:";
            // 
            // chkYAxisGridView
            // 
            this.chkYAxisGridView.Location = new System.Drawing.Point(140, 240);
            this.chkYAxisGridView.Name = "chkYAxisGridView";
            this.chkYAxisGridView.Size = new System.Drawing.Size(22, 22);
            this.chkYAxisGridView.TabIndex = 16;
            this.chkYAxisGridView.Text = "";
            // 
            // labelX24
            // 
            this.labelX24.Location = new System.Drawing.Point(10, 272);
            this.labelX24.Name = "labelX24";
            this.labelX24.Size = new System.Drawing.Size(120, 20);
            this.labelX24.TabIndex = 17;
            this.labelX24.Text = "Y2 axis grid:";
            // 
            // chkY2AxisGridView
            // 
            this.chkY2AxisGridView.Location = new System.Drawing.Point(140, 270);
            this.chkY2AxisGridView.Name = "chkY2AxisGridView";
            this.chkY2AxisGridView.Size = new System.Drawing.Size(22, 22);
            this.chkY2AxisGridView.TabIndex = 18;
            this.chkY2AxisGridView.Text = "";
            // 
            // tabPageChartArea
            // 
            this.tabPageChartArea.Controls.Add(this.groupBoxChartArea);
            this.tabPageChartArea.Name = "tabPageChartArea";
            this.tabPageChartArea.TabIndex = 1;
            this.tabPageChartArea.TabItem = this.tabItemPageChartArea;
            // 
            // tabItemPageChartArea
            // 
            this.tabItemPageChartArea.AttachedControl = this.tabPageChartArea;
            this.tabItemPageChartArea.Name = "tabItemPageChartArea";
            this.tabItemPageChartArea.Text = "Chart Area";
            // 
            // groupBoxChartArea
            // 
            this.groupBoxChartArea.Controls.Add(this.labelX15);
            this.groupBoxChartArea.Controls.Add(this.ckbChartAreaBackColor);
            this.groupBoxChartArea.Controls.Add(this.labelX16);
            this.groupBoxChartArea.Controls.Add(this.ckbChartAreaBorderStyle);
            this.groupBoxChartArea.Controls.Add(this.labelX17);
            this.groupBoxChartArea.Controls.Add(this.ckbChartAreaBorderColor);
            this.groupBoxChartArea.Controls.Add(this.labelX14);
            this.groupBoxChartArea.Controls.Add(this.ckbChartAreaBorderWidth);
            this.groupBoxChartArea.Location = new System.Drawing.Point(6, 6);
            this.groupBoxChartArea.Name = "groupBoxChartArea";
            this.groupBoxChartArea.Size = new System.Drawing.Size(424, 150);
            this.groupBoxChartArea.TabIndex = 0;
            this.groupBoxChartArea.Text = "Chart Area";
            // 
            // labelX15
            // 
            this.labelX15.Location = new System.Drawing.Point(10, 24);
            this.labelX15.Name = "labelX15";
            this.labelX15.Size = new System.Drawing.Size(120, 20);
            this.labelX15.TabIndex = 0;
            this.labelX15.Text = "Background color:";
            // 
            // ckbChartAreaBackColor
            // 
            this.ckbChartAreaBackColor.FormattingEnabled = true;
            this.ckbChartAreaBackColor.Items.AddRange(new object[] {
                        "White",
                        "Blue",
                        "Yellow",
                        "Red",
                        "Green",
                        "Gray",
                        "Transparent",
                        "Black",
                        "DarkGray",
                        "AliceBlue",
                        "Linen",
                        "Pink",
                        "Lime",
                        "WhiteSmoke",
                        "MidnightBlue",
                        "Bisque",
                        "DarkOrange",
                        "SlateGray"});
            this.ckbChartAreaBackColor.Location = new System.Drawing.Point(140, 22);
            this.ckbChartAreaBackColor.Name = "ckbChartAreaBackColor";
            this.ckbChartAreaBackColor.Size = new System.Drawing.Size(160, 21);
            this.ckbChartAreaBackColor.TabIndex = 1;
            // 
            // labelX16
            // 
            this.labelX16.Location = new System.Drawing.Point(10, 54);
            this.labelX16.Name = "labelX16";
            this.labelX16.Size = new System.Drawing.Size(120, 20);
            this.labelX16.TabIndex = 2;
            this.labelX16.Text = "Border style:";
            // 
            // ckbChartAreaBorderStyle
            // 
            this.ckbChartAreaBorderStyle.FormattingEnabled = true;
            this.ckbChartAreaBorderStyle.Items.AddRange(new object[] {
                        "NotSet",
                        "Dash",
                        "DashDot",
                        "DashDotDot",
                        "Dot",
                        "Solid"});
            this.ckbChartAreaBorderStyle.Location = new System.Drawing.Point(140, 52);
            this.ckbChartAreaBorderStyle.Name = "ckbChartAreaBorderStyle";
            this.ckbChartAreaBorderStyle.Size = new System.Drawing.Size(160, 21);
            this.ckbChartAreaBorderStyle.TabIndex = 3;
            // 
            // labelX17
            // 
            this.labelX17.Location = new System.Drawing.Point(10, 84);
            this.labelX17.Name = "labelX17";
            this.labelX17.Size = new System.Drawing.Size(120, 20);
            this.labelX17.TabIndex = 4;
            this.labelX17.Text = "Border color:";
            // 
            // ckbChartAreaBorderColor
            // 
            this.ckbChartAreaBorderColor.FormattingEnabled = true;
            this.ckbChartAreaBorderColor.Items.AddRange(new object[] {
                        "White",
                        "Blue",
                        "Yellow",
                        "Red",
                        "Green",
                        "Gray",
                        "Transparent",
                        "Black",
                        "DarkGray",
                        "AliceBlue",
                        "Linen",
                        "Pink",
                        "Lime",
                        "WhiteSmoke",
                        "MidnightBlue",
                        "Bisque",
                        "DarkOrange",
                        "SlateGray"});
            this.ckbChartAreaBorderColor.Location = new System.Drawing.Point(140, 82);
            this.ckbChartAreaBorderColor.Name = "ckbChartAreaBorderColor";
            this.ckbChartAreaBorderColor.Size = new System.Drawing.Size(160, 21);
            this.ckbChartAreaBorderColor.TabIndex = 5;
            // 
            // labelX14
            // 
            this.labelX14.Location = new System.Drawing.Point(10, 114);
            this.labelX14.Name = "labelX14";
            this.labelX14.Size = new System.Drawing.Size(120, 20);
            this.labelX14.TabIndex = 6;
            this.labelX14.Text = "Border width:";
            // 
            // ckbChartAreaBorderWidth
            // 
            this.ckbChartAreaBorderWidth.FormattingEnabled = true;
            this.ckbChartAreaBorderWidth.Items.AddRange(new object[] {
                        "1",
                        "2",
                        "3",
                        "4",
                        "5"});
            this.ckbChartAreaBorderWidth.Location = new System.Drawing.Point(140, 112);
            this.ckbChartAreaBorderWidth.Name = "ckbChartAreaBorderWidth";
            this.ckbChartAreaBorderWidth.Size = new System.Drawing.Size(160, 21);
            this.ckbChartAreaBorderWidth.TabIndex = 7;
            // 
            // tabPageSeries
            // 
            this.tabPageSeries.Controls.Add(this.groupBoxSeriesColor);
            this.tabPageSeries.AutoScroll = true;
            this.tabPageSeries.Name = "tabPageSeries";
            this.tabPageSeries.TabIndex = 2;
            this.tabPageSeries.TabItem = this.tabItemPageSeries;
            // 
            // tabItemPageSeries
            // 
            this.tabItemPageSeries.AttachedControl = this.tabPageSeries;
            this.tabItemPageSeries.Name = "tabItemPageSeries";
            this.tabItemPageSeries.Text = "Series";
            // 
            // groupBoxSeriesColor
            // 
            this.groupBoxSeriesColor.Controls.Add(this.tableLayoutPanel);
            this.groupBoxSeriesColor.AutoSize = true;
            this.groupBoxSeriesColor.Location = new System.Drawing.Point(6, 6);
            this.groupBoxSeriesColor.Name = "groupBoxSeriesColor";
            this.groupBoxSeriesColor.Size = new System.Drawing.Size(424, 60);
            this.groupBoxSeriesColor.TabIndex = 0;
            this.groupBoxSeriesColor.Text = "Use Color";
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.Controls.Add(this.labelX18);
            this.tableLayoutPanel.Controls.Add(this.labelColor);
            this.tableLayoutPanel.Controls.Add(this.labelX19);
            this.tableLayoutPanel.Controls.Add(this.labelSymbol);
            this.tableLayoutPanel.ColumnCount = 4;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel.Location = new System.Drawing.Point(8, 20);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Size = new System.Drawing.Size(408, 25);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // labelX18
            // 
            this.labelX18.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelX18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelX18.Name = "labelX18";
            this.labelX18.Size = new System.Drawing.Size(100, 20);
            this.labelX18.TabIndex = 0;
            this.labelX18.Text = "Series";
            // 
            // labelColor
            // 
            this.labelColor.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelColor.Name = "labelColor";
            this.labelColor.Size = new System.Drawing.Size(100, 20);
            this.labelColor.TabIndex = 1;
            this.labelColor.Text = "Color";
            // 
            // labelX19
            // 
            this.labelX19.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelX19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelX19.Name = "labelX19";
            this.labelX19.Size = new System.Drawing.Size(100, 20);
            this.labelX19.TabIndex = 2;
            this.labelX19.Text = "";
            // 
            // labelSymbol
            // 
            this.labelSymbol.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelSymbol.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSymbol.Name = "labelSymbol";
            this.labelSymbol.Size = new System.Drawing.Size(100, 20);
            this.labelSymbol.TabIndex = 3;
            this.labelSymbol.Text = "Symbol";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(318, 406);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(399, 406);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // GraphProperties
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(480, 438);
            this.Controls.Add(this.panelEx);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GraphProperties";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Graph Properties";
            this.Load += new System.EventHandler(this.GraphProperties_Load);
            this.tableLayoutPanel.ResumeLayout(false);
            this.groupBoxSeriesColor.ResumeLayout(false);
            this.groupBoxSeriesColor.PerformLayout();
            this.tabPageSeries.ResumeLayout(false);
            this.tabPageSeries.PerformLayout();
            this.groupBoxChartArea.ResumeLayout(false);
            this.groupBoxChartArea.PerformLayout();
            this.tabPageChartArea.ResumeLayout(false);
            this.groupBoxAppChart.ResumeLayout(false);
            this.groupBoxAppChart.PerformLayout();
            this.tabPageChart.ResumeLayout(false);
            this.tabControl4.ResumeLayout(false);
            this.tabAppearance.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.tabControlPanel3.ResumeLayout(false);
            this.tabControl3.ResumeLayout(false);
            this.groupPanel5.ResumeLayout(false);
            this.groupPanel5.PerformLayout();
            this.groupPanel6.ResumeLayout(false);
            this.groupPanel6.PerformLayout();
            this.tabRangeY2.ResumeLayout(false);
            this.tabRangeYRange.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.groupPanel3.ResumeLayout(false);
            this.groupPanel3.PerformLayout();
            this.groupPanel4.ResumeLayout(false);
            this.groupPanel4.PerformLayout();
            this.tabRangeY.ResumeLayout(false);
            this.tabDomainTick.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.groupBoxOther.ResumeLayout(false);
            this.groupBoxOther.PerformLayout();
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.tabDomainAxis.ResumeLayout(false);
            this.tabControlPlot.ResumeLayout(false);
            this.groupBoxPlot.ResumeLayout(false);
            this.groupBoxPlot.PerformLayout();
            this.tabPlot.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.tabTitle.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.panelEx.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
