/*
 * Shows a settings dialog for a ZedGraph pane. One of three constructors stores the control, the
 * pane, and either a data table, an array of line curves or a single bar curve; the Load handler
 * then copies the pane's title, axis, legend, grid, fill and border state into the dialog's
 * controls. For line curves Load builds one row per curve, and the row's controls are kept in
 * parallel arrays by index; for a bar curve it builds a single row. The font and color buttons
 * open standard dialogs, store the pick in FontSpec fields or swatch back colors, and refresh the
 * disabled text boxes that display them.
 */
namespace GraphicsUtility.UI
{
    #region Namespaces...
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using ZedGraph;
    using System.Collections.Generic;
    using System.Data;
    using GraphicsUtility;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Validator;
    #endregion

    public partial class GraphProperties : Form
    {
        #region Field...
        // Alter chart attributes...
        private ZedGraphControl chart;
        /// <summary>
        /// The pane every value in Load is read from: title, the three axes, legend, pane fill and
        /// border, and the inner chart rectangle's fill and border.
        /// </summary>
        private GraphPane chartArea;
        // for grid data...
        private DataTable dataTable;
        // for line and bar chart only...
        private LineItem[] lineItems;
        /// <summary>
        /// Set only by the bar-chart constructor; Load reads its label, color and fill type for the
        /// single bar row.
        /// </summary>
        private BarItem barItem;
        /// <summary>
        /// Decides which series layout Load builds and which branch selectSeriesColor takes; only
        /// the line and bar constructors assign it.
        /// </summary>
        private GraphConstants.ChartType chartType;
        /// <summary>
        /// The three arrays are parallel: index i in each holds the swatch, button and symbol combo
        /// for lineItems[i]. Load sizes them to lineItems.Length.
        /// </summary>
        private TextBoxX[] arrTextBoxSeries;
        private ButtonX[] arrButtonSeries;
        private ComboBoxEx[] arrCmbSymbol;

        /// <summary>
        /// Bar-only swatch, created in Load's bar branch; selectSeriesColor writes the picked color
        /// onto its BackColor.
        /// </summary>
        private TextBoxX textBoxSeries;
        /// <summary>
        /// Bar-only combo created in Load, prefilled with the bar's current FillType name.
        /// </summary>
        private ComboBoxEx cmbFillType;

        private IContainer components;
        private PanelEx panelEx;
        private ButtonX btnCancel;
        private ButtonX btnOK;
        private DevComponents.DotNetBar.TabControl tabControl;
        private TabControlPanel tabTitle;
        private TabItem titleTabItem;
        private TabControlPanel tabPlot;
        private TabItem plotTabItem;
        private GroupPanel groupPanel1;
        private TextBoxX textBoxTitleColor;
        private TextBoxX textBoxTitleFont;
        private TextBoxX textBoxTitleText;
        private LabelX label4;
        private LabelX label3;
        private LabelX label2;
        private LabelX label1;
        private ButtonX btnTitleSelectColor;
        private ButtonX btnTitleSelectFont;
        private CheckBox ckbShowTitle;
        private GroupPanel groupBoxPlot;
        private DevComponents.DotNetBar.TabControl tabControlPlot;
        private TabControlPanel tabDomainAxis;
        private TabItem tabItemDomainAxis;
        private TabControlPanel tabRangeY;
        private TabItem tabItemRangeY;
        private TabControlPanel tabRangeY2;
        private TabItem tabItemRangeY2;
        private GroupPanel groupPanel2;
        private ButtonX buttonDomainAxisSelColor;
        private ButtonX bottonDomainAxisSelFont;
        private TextBoxX textBoxDomainAxisColor;
        private TextBoxX textBoxDomainAxisFont;
        private TextBoxX textBoxDomainAxisTitle;
        private LabelX labelX1;
        private LabelX labelX2;
        private LabelX labelX3;
        private GroupPanel groupBoxOther;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private TabControlPanel tabDomainTick;
        private TabItem tabItemDomainTick;
        private CheckBoxX ckbShowTickMarks;
        private TextBoxX textBoxDomainTickFont;
        private LabelX label8;
        private CheckBoxX ckbShowTickLabel;
        private GroupPanel groupPanel3;
        private DevComponents.DotNetBar.TabControl tabControl2;
        private TabControlPanel tabControlPanel1;
        private ButtonX buttonRangeTickSelFont;
        private CheckBoxX ckbRangeYTickMarks;
        private TextBoxX textBoxRangeYTickFont;
        private LabelX labelX4;
        private CheckBoxX ckbRangeYShowTickLabel;
        private TabItem tabItem1;
        private GroupPanel groupPanel4;
        private ButtonX buttonRangeYSelColor;
        private ButtonX buttonRangeYSelFont;
        private TextBoxX textBoxRangeYColor;
        private TextBoxX textBoxRangeYFont;
        private TextBoxX textBoxRangeYTitle;
        private LabelX labelX5;
        private LabelX labelX6;
        private LabelX labelX7;
        private ButtonX buttonDomainTickSelFont;
        private TabControlPanel tabRangeYRange;
        private TabItem tabItemRangeYRange;
        private TextBoxX textBoxMaxiRangeY;
        private TextBoxX textBoxMiniRangeY;
        private LabelX label13;
        private LabelX label14;
        private CheckBoxX ckbAutoAdjustRangeY;
        private GroupPanel groupPanel5;
        private DevComponents.DotNetBar.TabControl tabControl3;
        private TabControlPanel tabControlPanel2;
        private TextBoxX textBoxMaxiRangeY2;
        private TextBoxX textBoxMiniRangeY2;
        private LabelX labelX8;
        private LabelX labelX9;
        private CheckBoxX ckbAutoAdjustRangeY2;
        private TabItem tabItem2;
        private TabControlPanel tabControlPanel3;
        private ButtonX btnRangeY2SelTickLabelFont;
        private CheckBoxX ckbRangeY2TickMarks;
        private TextBoxX textBoxRangeY2TickFont;
        private LabelX labelX10;
        private CheckBoxX ckbRangeY2ShowTickLabel;
        private TabItem tabItem3;
        private GroupPanel groupPanel6;
        private ButtonX btnRangeY2SelColor;
        private ButtonX btnRangeY2SelFont;
        private TextBoxX textBoxRangeY2Color;
        private TextBoxX textBoxRangeY2Font;
        private TextBoxX textBoxRangeY2Title;
        private LabelX labelX11;
        private LabelX labelX12;
        private LabelX labelX13;
        private TabControlPanel tabAppearance;
        private TabItem tabItemAppearance;
        private DevComponents.DotNetBar.TabControl tabControl4;
        private TabControlPanel tabPageChart;
        private GroupPanel groupBoxAppChart;
        private TabItem tabItemPageChart;
        /// <summary>
        /// Despite the ckb prefix this and the three combos below are ComboBoxEx controls; Load
        /// writes the pane border width, color name, style name and fill color name into their
        /// Text.
        /// </summary>
        private ComboBoxEx ckbAppBorderLineWidth;
        private LabelX label24;
        private ComboBoxEx ckbAppBorderLineColor;
        private ComboBoxEx ckbAppBorderLineStyle;
        private ComboBoxEx ckbAppBackColor;
        private LabelX label21;
        private LabelX label22;
        private LabelX label23;
        private TabControlPanel tabPageSeries;
        private TabItem tabItemPageSeries;
        private TabControlPanel tabPageChartArea;
        private GroupPanel groupBoxChartArea;
        /// <summary>
        /// The chart-rectangle counterparts of the pane combos above; Load fills them from
        /// chartArea.Chart rather than chartArea.
        /// </summary>
        private ComboBoxEx ckbChartAreaBorderWidth;
        private LabelX labelX14;
        private ComboBoxEx ckbChartAreaBorderColor;
        private ComboBoxEx ckbChartAreaBorderStyle;
        private ComboBoxEx ckbChartAreaBackColor;
        private LabelX labelX15;
        private LabelX labelX16;
        private LabelX labelX17;
        private TabItem tabItemPageChartArea;
        private GroupPanel groupBoxSeriesColor;
        private LabelX labelSymbol;
        private Highlighter highlighter;
        private StyleManager styleManager;
        /// <summary>
        /// Holds the series rows Load adds at run time. Controls added without a cell position fill
        /// the grid left to right, so each series occupies exactly one row only when the panel has
        /// four columns.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel;
        private LabelX labelColor;
        private LabelX labelX18;
        private LabelX labelX19;
        private LabelX labelX20;
        private CheckBox ckbLegendDisplay;
        private LabelX labelX21;
        private ButtonX btnSelectLegFont;
        private TextBoxX textBoxLegendFont;
        private CheckBox chkY2AxisGridView;
        private LabelX labelX24;
        private CheckBox chkYAxisGridView;
        private LabelX labelX23;
        private CheckBox chkXAxisGridView;
        private LabelX labelX22;
        #endregion
       
        #region Constructor and Initialize components...
        /// <summary>
        /// Stores the data table and leaves lineItems and barItem null and chartType at its enum
        /// default, because this overload does not assign chartType.
        /// </summary>
        public GraphProperties(ZedGraphControl chart, GraphPane chartArea, DataTable dataTable)
        {
            // InitializeComponent runs first so the designer controls exist before anything else
            // touches the form; the field initializers for the FontSpec defaults have already run
            // by this point.
            InitializeComponent();
            this.chart = chart;
            this.chartArea = chartArea;
            this.dataTable = dataTable;
        }
        /// <summary>
        /// Line-chart overload: the curve array drives one series row per element in Load.
        /// </summary>
        public GraphProperties(ZedGraphControl chart, GraphPane chartArea, LineItem[] lineItems)
        {
            InitializeComponent();
            this.chart = chart;
            this.chartArea = chartArea;
            this.lineItems = lineItems;
            this.chartType = GraphConstants.ChartType.LineChart;
        }
        /// <summary>
        /// Bar-chart overload: a single bar curve gives one series row with a fill-type combo
        /// instead of a symbol combo.
        /// </summary>
        public GraphProperties(ZedGraphControl chart, GraphPane chartArea, BarItem barItem)
        {
            InitializeComponent();
            this.chart = chart;
            this.chartArea = chartArea;
            this.barItem = barItem;
            this.chartType = GraphConstants.ChartType.BarChart;
        }
        #endregion    
   
        #region Load...               
        /// <summary>
        /// Fills every tab from the current pane state. It also replaces the default FontSpec
        /// fields with the pane's own FontSpec objects, so later button handlers start from the
        /// chart's actual fonts.
        /// </summary>
        private void GraphProperties_Load(object sender, EventArgs e)
        {
            // The visual style is set before any control is filled, so the controls are drawn with
            // it from the first paint.
            styleManager.ManagerStyle = GraphConstants.setStyleManager();
           
            // Disable all Text Boxes because only Button can be used to choose...
            textBoxTitleFont.Enabled = false;
            textBoxTitleColor.Enabled = false;            

            // Setting Title Item...
            if (chartArea.Title.IsVisible == true)  ckbShowTitle.Checked = true;
            else ckbShowTitle.Checked = false;
            textBoxTitleText.Text = chartArea.Title.Text;
            // From here titleFont is whatever the pane's title FontSpec property returned, and the
            // title font and color handlers work on that object.
            titleFont = chartArea.Title.FontSpec;
            // Display format is "Family, Style, Size". For example Arial, bold, size 12 gives
            // "Arial, Bold, 12"; the same format is reused for every font box below.
            textBoxTitleFont.Text = titleFont.Family + ", " + 
                getFontStyle(titleFont) + ", " + 
                titleFont.Size.ToString();
            textBoxTitleColor.BackColor = titleFont.FontColor;

            // Disable all Text Boxes because only Button can be used to choose...
            textBoxDomainAxisFont.Enabled = false;
            textBoxDomainAxisColor.Enabled = false;
            textBoxDomainTickFont.Enabled = false;

            // at X-Axis Tab...
            textBoxDomainAxisTitle.Text = chartArea.XAxis.Title.Text;
            titleAxisXFont = chartArea.XAxis.Title.FontSpec;
            textBoxDomainAxisFont.Text = titleAxisXFont.Family + ", " +
                getFontStyle(titleAxisXFont) + ", " +
                titleAxisXFont.Size.ToString();
            textBoxDomainAxisColor.BackColor = titleAxisXFont.FontColor;
            // Tick-label visibility follows the scale's IsVisible, but the tick-marks box below is
            // always checked regardless of the chart.
            ckbShowTickLabel.Checked = chartArea.XAxis.Scale.IsVisible;
            ckbShowTickMarks.Checked = true;
            titleLabelAxisXFont = chartArea.XAxis.Scale.FontSpec;
            textBoxDomainTickFont.Text = titleLabelAxisXFont.Family + ", " +
                getFontStyle(titleLabelAxisXFont) + ", " +
                titleLabelAxisXFont.Size.ToString();

            // Disable all Text Boxes because only Button can be used to choose...
            textBoxRangeYFont.Enabled = false;
            textBoxRangeYColor.Enabled = false;
            textBoxRangeYTickFont.Enabled = false;
            // The min and max boxes start disabled because auto-adjust is checked below; they
            // still show the scale's current limits.
            textBoxMiniRangeY.Enabled = false;
            textBoxMaxiRangeY.Enabled = false;

            // at Y-Axis Tab...
            textBoxRangeYTitle.Text = chartArea.YAxis.Title.Text;
            titleAxisYFont = chartArea.YAxis.Title.FontSpec;
            textBoxRangeYFont.Text = titleAxisYFont.Family + ", " +
                getFontStyle(titleAxisYFont) + ", " +
                titleAxisYFont.Size.ToString();
            textBoxRangeYColor.BackColor = titleAxisYFont.FontColor;
            ckbRangeYShowTickLabel.Checked = chartArea.YAxis.Scale.IsVisible;
            ckbRangeYTickMarks.Checked = true;
            titleLabelAxisYFont = chartArea.YAxis.Scale.FontSpec;
            textBoxRangeYTickFont.Text = titleLabelAxisYFont.Family + ", " +
                getFontStyle(titleLabelAxisYFont) + ", " +
                titleLabelAxisYFont.Size.ToString();
            // at Y-Axis Tab...
            ckbAutoAdjustRangeY.Checked = true;
            // Min and Max are doubles formatted with the current culture, so 0 and 100 appear as
            // "0" and "100".
            textBoxMiniRangeY.Text = chartArea.YAxis.Scale.Min.ToString();
            textBoxMaxiRangeY.Text = chartArea.YAxis.Scale.Max.ToString();

            // Disable all Text Boxes because only Button can be used to choose...
            textBoxRangeY2Font.Enabled = false;
            textBoxRangeY2Color.Enabled = false;
            textBoxRangeY2TickFont.Enabled = false;
            textBoxMiniRangeY2.Enabled = false;
            textBoxMaxiRangeY2.Enabled = false;

            // at Y2-Axis Tab...
            textBoxRangeY2Title.Text = chartArea.Y2Axis.Title.Text;
            titleAxisY2Font = chartArea.Y2Axis.Title.FontSpec;
            textBoxRangeY2Font.Text = titleAxisY2Font.Family + ", " +
                getFontStyle(titleAxisY2Font) + ", " +
                titleAxisY2Font.Size.ToString();
            textBoxRangeY2Color.BackColor = titleAxisY2Font.FontColor;
            ckbRangeY2ShowTickLabel.Checked = chartArea.Y2Axis.Scale.IsVisible;
            ckbRangeY2TickMarks.Checked = true;
            titleLabelAxisY2Font = chartArea.Y2Axis.Scale.FontSpec;
            textBoxRangeY2TickFont.Text = titleLabelAxisY2Font.Family + ", " +
                getFontStyle(titleLabelAxisY2Font) + ", " +
                titleLabelAxisY2Font.Size.ToString();
            // at Y2-Axis Tab...
            ckbAutoAdjustRangeY2.Checked = true;
            textBoxMiniRangeY2.Text = chartArea.Y2Axis.Scale.Min.ToString();
            textBoxMaxiRangeY2.Text = chartArea.Y2Axis.Scale.Max.ToString();

            // Appearance Tab...
            ckbAppBackColor.Text = chartArea.Fill.Color.Name;
            // Border style and width are written through ToString, so the combos show the enum
            // name and the width's numeric text rather than a list selection.
            ckbAppBorderLineStyle.Text = chartArea.Border.Style.ToString();
            ckbAppBorderLineColor.Text = chartArea.Border.Color.Name;
            ckbAppBorderLineWidth.Text = chartArea.Border.Width.ToString();
            ckbLegendDisplay.Checked = chartArea.Legend.IsVisible;
            legendFont = chartArea.Legend.FontSpec;
            textBoxLegendFont.Text = legendFont.Family + ", " +
                getFontStyle(legendFont) + ", " +
                legendFont.Size.ToString();
            // Each grid checkbox mirrors the MajorGrid visibility of its own axis.
            chkXAxisGridView.Checked = chartArea.XAxis.MajorGrid.IsVisible;
            chkYAxisGridView.Checked = chartArea.YAxis.MajorGrid.IsVisible;
            chkY2AxisGridView.Checked = chartArea.Y2Axis.MajorGrid.IsVisible;

            // Chart Area Tab...
            ckbChartAreaBackColor.Text = chartArea.Chart.Fill.Color.Name;
            ckbChartAreaBorderStyle.Text = chartArea.Chart.Border.Style.ToString();
            ckbChartAreaBorderColor.Text = chartArea.Chart.Border.Color.Name;
            ckbChartAreaBorderWidth.Text = chartArea.Chart.Border.Width.ToString();

            // Series and Color Tab -> "Use Color" Group Box...
            if(this.chartType == GraphConstants.ChartType.LineChart)
            {
                // One row per curve plus one extra; the height allows 35 pixels per row plus 25.
                // For 3 curves: RowCount 4 and Height 4 * 35 + 25 = 165.
                tableLayoutPanel.RowCount = lineItems.Length + 1;
                tableLayoutPanel.Height = (lineItems.Length + 1) * 35 + 25;
                tableLayoutPanel.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
                arrTextBoxSeries = new TextBoxX[lineItems.Length];
                arrButtonSeries = new ButtonX[lineItems.Length];
                arrCmbSymbol = new ComboBoxEx[lineItems.Length];
                // Each pass adds four controls in the order label, swatch, button, symbol combo,
                // so with four columns they land in one row in curve order.
                for(int i = 0; i < lineItems.Length; ++i)
                {
                    LineItem myLine = lineItems[i];
                    // Each added row style is a fixed 35 pixels, matching the per-row figure used
                    // for the panel height.
                    tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                    LabelX labelX = new LabelX();
                    labelX.Text = myLine.Label.Text;
                    labelX.Anchor = AnchorStyles.None;
                    labelX.Height = 20; labelX.Width = 100;
                    tableLayoutPanel.Controls.Add(labelX);
                    TextBoxX textBoxX = new TextBoxX();
                    // The swatch's back color is the curve's color; the swatch stands for the
                    // color, and selectSeriesColor changes it.
                    textBoxX.BackColor = myLine.Color;
                    textBoxX.Anchor = AnchorStyles.None;
                    textBoxX.Height = 20; textBoxX.Width = 100;
                    arrTextBoxSeries[i] = textBoxX;
                    tableLayoutPanel.Controls.Add(textBoxX);
                    ButtonX buttonX = new ButtonX();
                    buttonX.Text = "Select...";
                    buttonX.Anchor = AnchorStyles.None;
                    buttonX.Height = 20; buttonX.Width = 100;
                    // Every row's button shares one handler, which tells them apart by comparing
                    // the sender against arrButtonSeries.
                    buttonX.Click += new EventHandler(selectSeriesColor);
                    arrButtonSeries[i] = buttonX;
                    tableLayoutPanel.Controls.Add(buttonX);
                    ComboBoxEx cmbBoxEx = new ComboBoxEx();
                    // The combo text comes from SymbolType.ToString(), and the list entries are
                    // the same enum names that setSymbol reads back on OK.
                    cmbBoxEx.Text = myLine.Symbol.Type.ToString();
                    cmbBoxEx.Anchor = AnchorStyles.None;
                    cmbBoxEx.Height = 20; cmbBoxEx.Width = 100;
                    // Adding Items after setting Text keeps the curve's current symbol name shown
                    // while offering the ten choices.
                    cmbBoxEx.Items.AddRange(new object[] { "None", "Circle", "Diamond", "HDash", "Plus",
                                                 "Square", "Star", "TriangleDown", "VDash", "XCross" });                    
                    arrCmbSymbol[i] = cmbBoxEx;
                    tableLayoutPanel.Controls.Add(cmbBoxEx);
                }
            }            
            // A separate if, not else: when chartType is neither value, neither branch runs and
            // the series panel stays empty.
            if(chartType == GraphConstants.ChartType.BarChart)
            {
                labelSymbol.Text = "Fill Type";
                // A single series row with a fixed height of 75 pixels; the label over the fourth
                // column is renamed to Fill Type.
                tableLayoutPanel.RowCount = 1;
                tableLayoutPanel.Height = 75;
                tableLayoutPanel.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
                tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 35));
                LabelX labelX = new LabelX();
                labelX.Text = barItem.Label.Text;
                labelX.Anchor = AnchorStyles.None;
                labelX.Height = 20; labelX.Width = 100;
                tableLayoutPanel.Controls.Add(labelX);
                textBoxSeries = new TextBoxX();
                textBoxSeries.BackColor = barItem.Color;
                textBoxSeries.Anchor = AnchorStyles.None;
                textBoxSeries.Height = 20; textBoxSeries.Width = 100; 
                tableLayoutPanel.Controls.Add(textBoxSeries);
                ButtonX buttonX = new ButtonX();
                buttonX.Text = "Select...";
                 buttonX.Anchor = AnchorStyles.None;
                buttonX.Height = 20; buttonX.Width = 100;
                // Same shared handler as the line rows; in the bar branch it ignores the sender
                // because there is only one swatch.
                buttonX.Click += new EventHandler(selectSeriesColor);
                tableLayoutPanel.Controls.Add(buttonX);
                cmbFillType = new ComboBoxEx();
                // As with the symbol combo, the text is the current FillType enum name and the
                // list holds the selectable enum names.
                cmbFillType.Text = this.barItem.Bar.Fill.Type.ToString();
                cmbFillType.Anchor = AnchorStyles.None;
                cmbFillType.Height = 20; cmbFillType.Width = 100;
                cmbFillType.Items.AddRange(new object[] { "None", "Solid", "Brush", "GradientByColorValue",
                                                          "GradientByX", "GradientByY", "GradientByZ" });                    
                tableLayoutPanel.Controls.Add(cmbFillType);
            }
        }
        /// <summary>
        /// Recolors a series swatch from a color dialog. For line charts it scans the button array
        /// for the sender, so the i that matches picks the swatch at the same index; a cancelled
        /// dialog leaves the swatch unchanged.
        /// </summary>
        private void selectSeriesColor(object sender, EventArgs e)
        {
            if(this.chartType == GraphConstants.ChartType.LineChart)
            {
                for(int i = 0; i < lineItems.Length; ++i)
                {
                    // Reference comparison against the stored buttons; the loop keeps running
                    // after a match, but only one button can equal the sender.
                    if(sender == arrButtonSeries[i])
                    {
                        ColorDialog myColor = new ColorDialog();
                        if (myColor.ShowDialog() == DialogResult.OK)
                        {
                            arrTextBoxSeries[i].BackColor = myColor.Color;
                        }
                    }
                }
            }
            // Bar branch: one swatch, so the dialog opens whichever button raised the event.
            if(chartType == GraphConstants.ChartType.BarChart)
            {
                ColorDialog myColor = new ColorDialog();
                if (myColor.ShowDialog() == DialogResult.OK)
                {
                    textBoxSeries.BackColor = myColor.Color;
                }
            }
        }
        #endregion
  
        #region Get and Set...
        /// <summary>
        /// Returns one word even when several flags are set, checking Bold, then Italic, then
        /// Underline. A bold italic font shows as "Bold"; with no flag set it returns "Regular".
        /// </summary>
        private string getFontStyle(FontSpec fs)
        {
            if (fs.IsBold == true) return "Bold";
            if (fs.IsItalic == true) return "Italic";
            if (fs.IsUnderline == true) return "Underline";
            return "Regular";
        }
        /// <summary>
        /// Same priority as getFontStyle but as a FontStyle, so flags are never combined. A bold
        /// italic FontSpec opens the font dialog as plain Bold.
        /// </summary>
        private FontStyle setFontStyle(FontSpec fs)
        {
            if (fs.IsBold == true) return FontStyle.Bold;
            if (fs.IsItalic == true) return FontStyle.Italic;
            if (fs.IsUnderline == true) return FontStyle.Underline;
            return FontStyle.Regular;
        }
        #endregion
     
        #region Implement Title Change...
        /// <summary>
        /// Default used only until Load replaces it with the pane's title FontSpec.
        /// </summary>
        private FontSpec titleFont = new FontSpec("Arial", 12, Color.Black, true, false, false);
        /// <summary>
        /// Opens a font dialog preset from titleFont and, on OK, replaces titleFont with a new
        /// FontSpec. The text box is refreshed whether or not the dialog was accepted, so Cancel
        /// just reshows the current font.
        /// </summary>
        private void btnTitleSelectFont_Click(object sender, EventArgs e)
        {
            FontDialog myTitleFontDialog = new FontDialog();
            // Family is already a string. The single style from setFontStyle means the dialog may
            // open with fewer style flags than the FontSpec holds.
            myTitleFontDialog.Font = new Font(titleFont.Family.ToString(), titleFont.Size, setFontStyle(titleFont));

            if(myTitleFontDialog.ShowDialog() == DialogResult.OK)
            {
                // GetName(0) takes the family name in the language-neutral culture. The new
                // FontSpec is always black, so a color picked before this replaces it is lost,
                // while the color swatch keeps showing the old color.
                titleFont = new FontSpec(myTitleFontDialog.Font.FontFamily.GetName(0), myTitleFontDialog.Font.Size,
                            Color.Black, myTitleFontDialog.Font.Bold, myTitleFontDialog.Font.Italic, myTitleFontDialog.Font.Underline);
            }
            textBoxTitleFont.Text = titleFont.Family.ToString() + ", " +
                                    getFontStyle(titleFont) + ", " +
                                    titleFont.Size.ToString();
        }       
        /// <summary>
        /// Writes the picked color onto titleFont and shows it on the swatch; on Cancel the swatch
        /// is just reset to the current FontColor.
        /// </summary>
        private void btnTitleSelectColor_Click(object sender, EventArgs e)
        {
            ColorDialog myTitleColorDialog = new ColorDialog();

            if(myTitleColorDialog.ShowDialog() == DialogResult.OK)
            {
                // Only the current titleFont object changes, so picking the color after the font
                // keeps both choices.
                titleFont.FontColor = myTitleColorDialog.Color;
            }
            textBoxTitleColor.BackColor = titleFont.FontColor;
        }
        #endregion 

        #region Implement X-Axis Change...
        // at X-Axis Tab...
        private FontSpec titleAxisXFont = new FontSpec("Arial", 12, Color.Black, true, false, false);
        /// <summary>
        /// Field defaults for the X-axis title and tick-label fonts; Load overwrites both FontSpec
        /// fields with the pane's own, while the boolean keeps this initial value.
        /// </summary>
        private bool labelAxisXShow = true;
        private FontSpec titleLabelAxisXFont = new FontSpec("Trebuchet MS", 8.25f, Color.Black, true, false, false);
        #endregion

        #region Implement Y-Axis Change...
        // at Y-Axis Tab...
        private FontSpec titleAxisYFont = new FontSpec("Arial", 12, Color.Black, true, false, false);
        /// <summary>
        /// Same pattern for the Y axis: Load replaces the two FontSpec fields, while the show and
        /// auto-adjust flags keep their initial true.
        /// </summary>
        private bool labelAxisYShow = true;
        private FontSpec titleLabelAxisYFont = new FontSpec("Trebuchet MS", 8.25f, Color.Black, true, false, false);
        private bool bYAutoAdjust = true;

        #endregion

        #region Implement Y2-Axis Change...
        // at Y2-Axis Tab...
        private FontSpec titleAxisY2Font = new FontSpec("Arial", 12, Color.Black, true, false, false);
        /// <summary>
        /// Y2 counterparts of the Y-axis fields, set the same way by Load.
        /// </summary>
        private bool labelAxisY2Show = true;
        private FontSpec titleLabelAxisY2Font = new FontSpec("Trebuchet MS", 8.25f, Color.Black, true, false, false);
        private bool bY2AutoAdjust = true;
        #endregion

        #region Add Appearance Changes...
        /// <summary>
        /// Default legend font, smaller and not bold; Load replaces it with the legend's FontSpec
        /// before showing it in textBoxLegendFont.
        /// </summary>
        private FontSpec legendFont = new FontSpec("Arial", 8, Color.Black, false, false, false);
        #endregion
    }

}
