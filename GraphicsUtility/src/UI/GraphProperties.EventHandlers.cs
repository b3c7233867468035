/*
 * Event handlers for a graph property dialog that edits a ZedGraph chart. The font and colour
 * buttons open standard dialogs and store the result in FontSpec fields such as titleAxisXFont and
 * legendFont, echoing it in a read-only style text box. The checkboxes set flags or enable the
 * range boxes. btnOK_Click is the only place that copies those fields and the form's controls onto
 * chartArea and its series, and it runs only after validateField accepts every numeric box, since
 * its double.Parse calls depend on that check. It then writes a subset of the settings to the
 * executable's config file through updateConfig, refreshes the chart and closes the form.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


using ZedGraph;

namespace GraphicsUtility.UI
{
    /// <summary>
    /// GraphProperties dialog allows user to see and/or modify the style properties like: 
    /// background colors, axis colors, chart type etc
    /// </summary>
    public partial class GraphProperties : Form
    {

        #region eventhandlers

        #region Title related Event Handlers

        /// <summary>
        /// handler for select domain axis font button click event
        /// </summary>
        private void bottonDomainAxisSelFont_Click(object sender, EventArgs e)
        {
            // The dialog is seeded from the current FontSpec, so it opens on the font in use;
            // setFontStyle supplies the FontStyle argument built from that spec.
            FontDialog fd = new FontDialog();
            fd.Font = new Font(titleAxisXFont.Family.ToString(),
                titleAxisXFont.Size,
                setFontStyle(titleAxisXFont));

            if (fd.ShowDialog() == DialogResult.OK)
            {
                // Only an OK result replaces the field, and the new FontSpec carries Color.Black,
                // which replaces any colour set earlier with the axis colour button. GetName(0)
                // asks for the family name in the neutral language.
                titleAxisXFont = new FontSpec(fd.Font.FontFamily.GetName(0),
                    fd.Font.Size,
                    Color.Black,
                    fd.Font.Bold,
                    fd.Font.Italic,
                    fd.Font.Underline);

            }
            // Runs on both OK and Cancel, so the box always shows the field's current state as
            // family, style text from getFontStyle and size, separated by commas.
            textBoxDomainAxisFont.Text = titleAxisXFont.Family.ToString() + ", " +
                getFontStyle(titleAxisXFont) + ", " + titleAxisXFont.Size.ToString();
        }//bottonDomainAxisSelFont_Click

        /// <summary>
        /// handler for select domain axis color button click event
        /// </summary>
        private void buttonDomainAxisSelColor_Click(object sender, EventArgs e)
        {
            // The dialog's Color is not preset, so it opens on its default colour rather than on
            // the current title colour.
            ColorDialog cd = new ColorDialog();
            if (cd.ShowDialog() == DialogResult.OK)
            {
                // FontColor is changed on the existing FontSpec, so the colour lasts until the
                // next font pick replaces the whole spec.
                titleAxisXFont.FontColor = cd.Color;
            }
            // This sits outside the if, so after Cancel the swatch takes cd.Color, which is the
            // dialog's initial colour, while the title colour stays unchanged.
            textBoxDomainAxisColor.BackColor = cd.Color;
        }//buttonDomainAxisSelColor_Click

        /// <summary>
        /// handler for showTickLabel checkbox event
        /// </summary>
        private void ckbShowTickLabel_CheckedChanged(object sender, EventArgs e)
        {
            labelAxisXShow = ckbShowTickLabel.Checked;
        }//ckbShowTickLabel_CheckedChanged

        /// <summary>
        /// handler for select domain axis tick font button click event
        /// </summary>
        private void buttonDomainTickSelFont_Click(object sender, EventArgs e)
        {
            FontDialog fd = new FontDialog();
            // Same seed, pick and echo pattern as the axis title font, but for the tick label
            // font, which btnOK_Click assigns to XAxis.Scale.FontSpec.
            fd.Font = new Font(titleLabelAxisXFont.Family.ToString(),
                titleLabelAxisXFont.Size,
                setFontStyle(titleLabelAxisXFont));


            if (fd.ShowDialog() == DialogResult.OK)
            {
                titleLabelAxisXFont = new FontSpec(fd.Font.FontFamily.GetName(0),
                    fd.Font.Size,
                    Color.Black,
                    fd.Font.Bold,
                    fd.Font.Italic,
                    fd.Font.Underline);

            }
            textBoxDomainTickFont.Text = titleLabelAxisXFont.Family.ToString() + ", " +
                getFontStyle(titleLabelAxisXFont) + ", " + titleLabelAxisXFont.Size.ToString();
        }//buttonDomainTickSelFont_Click

        /// <summary>
        /// handler for select Y range axis font button click event
        /// </summary>
        private void buttonRangeYSelFont_Click(object sender, EventArgs e)
        {
            FontDialog fd = new FontDialog();
            // The Y axis title font follows the same pattern; the chosen spec reaches the chart
            // only when OK is pressed.
            fd.Font = new Font(titleAxisYFont.Family.ToString(),
                titleAxisYFont.Size, setFontStyle(titleAxisYFont));

            if (fd.ShowDialog() == DialogResult.OK)
            {
                titleAxisYFont = new FontSpec(fd.Font.FontFamily.GetName(0),
                    fd.Font.Size,
                    Color.Black,
                    fd.Font.Bold,
                    fd.Font.Italic,
                    fd.Font.Underline);

            }
            textBoxRangeYFont.Text = titleAxisYFont.Family.ToString() + ", " +
                getFontStyle(titleAxisYFont) + ", " + titleAxisYFont.Size.ToString();
        }//buttonRangeYSelFont_Click

        /// <summary>
        /// handler for select Y range axis color button click event
        /// </summary>
        private void buttonRangeYSelColor_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            // As with the domain axis, only OK changes the Y title colour, but the swatch is
            // updated either way.
            if (cd.ShowDialog() == DialogResult.OK)
            {
                titleAxisYFont.FontColor = cd.Color;
            }
            textBoxRangeYColor.BackColor = cd.Color;

        }//buttonRangeYSelColor_Click

        /// <summary>
        /// handler for show tick labels checkbox event
        /// </summary>
        private void ckbRangeYShowTickLabel_CheckedChanged(object sender, EventArgs e)
        {
            labelAxisYShow = ckbRangeYShowTickLabel.Checked;
        }//ckbRangeYShowTickLabel_CheckedChanged

        /// <summary>
        /// handler for select Y range axis tick font button click event
        /// </summary>
        private void buttonRangeYTickSelFont_Click(object sender, EventArgs e)
        {
            FontDialog fd = new FontDialog();
            // The Y tick label font is kept in titleLabelAxisYFont until btnOK_Click assigns it to
            // YAxis.Scale.FontSpec.
            fd.Font = new Font(titleLabelAxisYFont.Family.ToString(),
               titleLabelAxisYFont.Size,
               setFontStyle(titleLabelAxisYFont));


            if (fd.ShowDialog() == DialogResult.OK)
            {
                titleLabelAxisYFont = new FontSpec(fd.Font.FontFamily.GetName(0),
                    fd.Font.Size,
                    Color.Black,
                    fd.Font.Bold,
                    fd.Font.Italic,
                    fd.Font.Underline);

            }
            textBoxRangeYTickFont.Text = titleLabelAxisYFont.Family.ToString() + ", " +
                getFontStyle(titleLabelAxisYFont) + ", " + titleLabelAxisYFont.Size.ToString();
        }//buttonRangeYTickSelFont_Click

        /// <summary>
        /// handler for YAxis AutoAdjust checkbox event
        /// </summary>
        private void ckbAutoAdjustRangeY_CheckedChanged(object sender, EventArgs e)
        {
            // btnOK_Click reads bYAutoAdjust to decide whether the min and max boxes are applied
            // to the Y scale. The boxes are only disabled here, and validateField still requires
            // them to hold numbers while they are greyed out.
            bYAutoAdjust = ckbAutoAdjustRangeY.Checked;
            if (bYAutoAdjust)
            {
                textBoxMiniRangeY.Enabled = false;
                textBoxMaxiRangeY.Enabled = false;
            }
            else
            {
                textBoxMiniRangeY.Enabled = true;
                textBoxMaxiRangeY.Enabled = true;
            }
        }//ckbAutoAdjustRangeY_CheckedChanged

        /// <summary>
        /// handler for select Y range axis font button click event
        /// </summary>
        private void btnRangeY2SelFont_Click(object sender, EventArgs e)
        {
            FontDialog fd = new FontDialog();
            // Same pattern for the Y2 axis title font, which btnOK_Click assigns to
            // Y2Axis.Title.FontSpec.
            fd.Font = new Font(titleAxisY2Font.Family.ToString(),
                 titleAxisY2Font.Size,
                 setFontStyle(titleAxisY2Font));

            if (fd.ShowDialog() == DialogResult.OK)
            {
                titleAxisY2Font = new FontSpec(fd.Font.FontFamily.GetName(0),
                    fd.Font.Size,
                    Color.Black,
                    fd.Font.Bold,
                    fd.Font.Italic,
                    fd.Font.Underline);

            }
            textBoxRangeY2Font.Text = titleAxisY2Font.Family.ToString() + ", " +
                getFontStyle(titleAxisY2Font) + ", " + titleAxisY2Font.Size.ToString();

        }//btnRangeY2SelFont_Click

        /// <summary>
        /// handler for select Y range axis color button click event
        /// </summary>
        private void btnRangeY2SelColor_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            // Same behaviour as the other colour buttons: FontColor changes only on OK, and the
            // swatch changes on either result.
            if (cd.ShowDialog() == DialogResult.OK)
            {
                titleAxisY2Font.FontColor = cd.Color;
            }
            textBoxRangeY2Color.BackColor = cd.Color;
        }//buttonRangeY2SelColor_Click

        /// <summary>
        /// handler for show y2 tick label checkbox event
        /// </summary>
        private void ckbRangeY2ShowTickLabel_CheckedChanged(object sender, EventArgs e)
        {
            labelAxisY2Show = ckbRangeY2ShowTickLabel.Checked;
        }//ckbRangeY2ShowTickLabel_CheckedChanged

        /// <summary>
        /// handler for select Y range axis tick font button click event
        /// </summary>
        private void btnRangeY2SelTickLabelFont_Click(object sender, EventArgs e)
        {
            FontDialog fd = new FontDialog();
            // The Y2 tick label font picked here becomes Y2Axis.Scale.FontSpec on OK.
            fd.Font = new Font(titleLabelAxisY2Font.Family.ToString(),
                titleLabelAxisY2Font.Size,
                setFontStyle(titleLabelAxisY2Font));

            if (fd.ShowDialog() == DialogResult.OK)
            {
                titleLabelAxisY2Font = new FontSpec(fd.Font.FontFamily.GetName(0),
                    fd.Font.Size,
                    Color.Black,
                    fd.Font.Bold,
                    fd.Font.Italic,
                    fd.Font.Underline);

            }
            textBoxRangeY2TickFont.Text = titleLabelAxisY2Font.Family.ToString() + ", " +
                getFontStyle(titleLabelAxisY2Font) + ", " + titleLabelAxisY2Font.Size.ToString();

        }//btnRangeY2SelTickLabelFont_Click

        /// <summary>
        /// handler for Y2Axis AutoAdjust Checkbox event
        /// </summary>
        private void ckbAutoAdjustRangeY2_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the Y handler: bY2AutoAdjust controls whether btnOK_Click applies the Y2 min
            // and max.
            bY2AutoAdjust = ckbAutoAdjustRangeY2.Checked;
            if (bY2AutoAdjust)
            {
                textBoxMiniRangeY2.Enabled = false;
                textBoxMaxiRangeY2.Enabled = false;
            }
            else
            {
                textBoxMiniRangeY2.Enabled = true;
                textBoxMaxiRangeY2.Enabled = true;
            }
        }//ckbAutoAdjustRangeY2_CheckedChanged

        #endregion

        #region OK/Cancel Button event handlers

        /// <summary>
        /// handler for OK button click event
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //validate the fields
            if (validateField())
            {

                #region Graph Title


                // The title text and font are written only when the title is shown; when it is
                // hidden, the previous text and font stay on the pane.
                if (ckbShowTitle.Checked)
                {
                    chartArea.Title.IsVisible = true;
                    chartArea.Title.Text = textBoxTitleText.Text;
                    chartArea.Title.FontSpec = titleFont;
                }
                else
                {
                    chartArea.Title.IsVisible = false;
                }

                #endregion

                #region X-Axis / Domain Axis Setting

                //set domain axis title
                chartArea.XAxis.Title.Text = textBoxDomainAxisTitle.Text;
                // The X title font comes from the field set by the font and colour buttons, not
                // from the text box that displays it.
                chartArea.XAxis.Title.FontSpec = titleAxisXFont;

                //set domain axis labels

                if (ckbShowTickLabel.Checked)
                {
                    chartArea.XAxis.Scale.IsVisible = true;
                }
                else
                {
                    chartArea.XAxis.Scale.IsVisible = false;
                }
                // The tick label font is applied even when labels are hidden, so it takes effect
                // when they are shown again.
                chartArea.XAxis.Scale.FontSpec = titleLabelAxisXFont;

                #endregion

                #region Y-Axis / Range Y Axis Setting

                //set range axis title
                chartArea.YAxis.Title.Text = textBoxRangeYTitle.Text;
                chartArea.YAxis.Title.FontSpec = titleAxisYFont;

                //set range axis labels
                if (ckbRangeYShowTickLabel.Checked)
                {
                    chartArea.YAxis.Scale.IsVisible = true;
                }
                else
                {
                    chartArea.YAxis.Scale.IsVisible = false;
                }
                chartArea.YAxis.Scale.FontSpec = titleLabelAxisYFont;
                // With auto adjust on, nothing here changes the Y limits. Otherwise the parses are
                // assured by validateField, which has already required numbers with max greater
                // than min; for example, "0" and "100" give a scale from 0 to 100.
                if (!bYAutoAdjust)
                {
                    chartArea.YAxis.Scale.Min = double.Parse(textBoxMiniRangeY.Text);
                    chartArea.YAxis.Scale.Max = double.Parse(textBoxMaxiRangeY.Text);
                    // Redraws straight away with the new limits; the whole chart is refreshed
                    // again before closing.
                    chart.Refresh();
                }

                #endregion

                #region Y2-Axis Setting

                //set range y2 axis title
                chartArea.Y2Axis.Title.Text = textBoxRangeY2Title.Text;
                chartArea.Y2Axis.Title.FontSpec = titleAxisY2Font;

                //set range y2 axis labels
                if (ckbRangeY2ShowTickLabel.Checked)
                {
                    chartArea.Y2Axis.Scale.IsVisible = true;
                }
                else
                {
                    chartArea.Y2Axis.Scale.IsVisible = false;
                }
                chartArea.Y2Axis.Scale.FontSpec = titleLabelAxisY2Font;
                //y2 auto adjust
                if (!bY2AutoAdjust)
                {
                    // Same rule as the Y axis: the parse is assured by validateField, and the
                    // limits change only when auto adjust is off.
                    chartArea.Y2Axis.Scale.Min = double.Parse(textBoxMiniRangeY2.Text);
                    chartArea.Y2Axis.Scale.Max = double.Parse(textBoxMaxiRangeY2.Text);
                    chart.Refresh();
                }

                #endregion

                #region Application background

                //application background
                chartArea.Fill = new Fill(Color.FromArgb(220, 220, 220), GetColor(ckbAppBackColor.Text), 45.0F);

                //application border style
                chartArea.Border.Style =
                    GetChartDashStyle(ckbAppBorderLineStyle.Text);

                //application border color
                chartArea.Border.Color = GetColor(ckbAppBorderLineColor.Text);

                //application border width
                chartArea.Border.Width = (float)(double.Parse(ckbAppBorderLineWidth.Text));

                #endregion

                #region Legend Setting

                // Visibility and the legend font are independent; the font set by
                // btnSelectLegFont_Click is applied even when the legend is hidden.
                chartArea.Legend.IsVisible = ckbLegendDisplay.Checked;
                chartArea.Legend.FontSpec = legendFont; //title legend font

                #endregion

                #region View Grid Settings
                // A checked box turns the grid on with a fixed colour and a dash gap of 2. An
                // unchecked box does nothing, so a grid that is already visible stays visible.
                if (chkXAxisGridView.Checked)
                {
                    chartArea.XAxis.MajorGrid.IsVisible = true;
                    chartArea.XAxis.MajorGrid.Color = Color.LightGray;
                    chartArea.XAxis.MajorGrid.DashOff = 2F;
                }
                // Each axis gets its own fixed grid colour, so the three grids can be told apart
                // when they overlap.
                if (chkYAxisGridView.Checked)
                {
                    chartArea.YAxis.MajorGrid.IsVisible = true;
                    chartArea.YAxis.MajorGrid.Color = Color.LightSteelBlue;
                    chartArea.YAxis.MajorGrid.DashOff = 2F;
                }
                if (chkY2AxisGridView.Checked)
                {
                    chartArea.Y2Axis.MajorGrid.IsVisible = true;
                    chartArea.Y2Axis.MajorGrid.Color = Color.LightSalmon;
                    chartArea.Y2Axis.MajorGrid.DashOff = 2F;
                }

                #endregion

                #region ChartArea Background

                // The inner chart rectangle uses the same gradient scheme as the outer pane but
                // starts from a slightly darker gray; its width text was also checked by
                // validateField.
                chartArea.Chart.Fill = new Fill(Color.FromArgb(204, 204, 204), GetColor(ckbChartAreaBackColor.Text), 45.0F);
                chartArea.Chart.Border.Style = GetChartDashStyle(ckbChartAreaBorderStyle.Text);
                chartArea.Chart.Border.Color = GetColor(ckbChartAreaBorderColor.Text);
                chartArea.Chart.Border.Width = (float)double.Parse(ckbChartAreaBorderWidth.Text);

                #endregion

                #region Series Colors

                // Series are styled by index, so arrTextBoxSeries and arrCmbSymbol must hold at
                // least lineItems.Length entries, in the same order as the curves. Each curve
                // takes its colour from the BackColor of the matching swatch box.
                if (chartType == GraphConstants.ChartType.LineChart)
                {
                    for (int i = 0; i < lineItems.Length; i++)
                    {
                        lineItems[i].Color = arrTextBoxSeries[i].BackColor;
                        // Unknown symbol text maps to SymbolType.None, so the curve is drawn
                        // without markers; the symbols themselves are drawn in black at size 2.
                        lineItems[i].Symbol = new Symbol(setSymbol(arrCmbSymbol[i].Text), Color.Black);
                        lineItems[i].Symbol.Size = 2F;
                    }
                }

                // A bar chart has a single barItem, coloured from textBoxSeries; the fill type
                // defaults to Solid for unknown text.
                if (chartType == GraphConstants.ChartType.BarChart)
                {
                    barItem.Color = textBoxSeries.BackColor;
                    barItem.Bar.Fill.Type = setFillType(cmbFillType.Text);
                }
                #endregion

                // Settings are saved only after every property has been applied, so a failed
                // validation writes nothing.
                updateConfig();
                 
                // The final refresh draws all changes made above before the form closes.
                chart.Refresh();
                Close();
            }
        }//btnOK_Click

        /// <summary>
        /// Writes the title, axis titles, auto-adjust flags, range text, grid flags and legend flag
        /// to the appSettings of the running assembly's config file. Fonts, colours and borders are
        /// not written.
        /// </summary>
        private void updateConfig()
        {
            //Saving the settings in the configuration file..
            var mappedConfigFile = new ExeConfigurationFileMap();
            // CodeBase is a file URI; AbsolutePath escapes spaces as %20, and the Replace turns
            // them back so the path matches the file on disk. OpenExeConfiguration resolves the
            // matching .config file beside the executable.
            var mappedConfig =
                ConfigurationManager.OpenExeConfiguration(new Uri(Assembly.GetExecutingAssembly().CodeBase).AbsolutePath.Replace("%20", " "));
            // This is the config file path, i.e. the assembly path plus ".config". If the file
            // does not exist yet, SaveAs creates it so the mapped open below has a file to read.
            var mappedConfigFilename = mappedConfig.FilePath;
            // Check for the existence of source app.config file
            if (!System.IO.File.Exists(mappedConfigFilename))
            {
                // Save a copy of app.config as <app.exe>.config  
                // This will force creation of default AssemblyName.exe.config 
                // if it doesn't exist
                mappedConfig.SaveAs(mappedConfigFilename, ConfigurationSaveMode.Full);
            }
            // The map is filled in only here, once the config file path is known;
            // OpenMappedExeConfiguration then opens exactly that file at machine level, not a
            // user-level file.
            mappedConfigFile.ExeConfigFilename = mappedConfigFilename;

            var  currentConfig = 
                ConfigurationManager.OpenMappedExeConfiguration(mappedConfigFile, ConfigurationUserLevel.None);

            // Every key is removed before it is added back below, so each entry holds only the
            // value written now. The key strings, spelling included, are the stored names:
            // renaming one changes both the Remove and the Add, so the old entry stays in the
            // file.
            currentConfig.AppSettings.Settings.Remove("IsGraphTittleVisible");
            currentConfig.AppSettings.Settings.Remove("GraphTittle");
            currentConfig.AppSettings.Settings.Remove("XAxisTittle");
            currentConfig.AppSettings.Settings.Remove("YAxisTittle");
            currentConfig.AppSettings.Settings.Remove("Y2AxisTittle");
            currentConfig.AppSettings.Settings.Remove("AutoAxisY");
            currentConfig.AppSettings.Settings.Remove("AutoAxisY2");
            currentConfig.AppSettings.Settings.Remove("YAxisMin");
            currentConfig.AppSettings.Settings.Remove("YAxisMax");
            currentConfig.AppSettings.Settings.Remove("Y2AxisMin");
            currentConfig.AppSettings.Settings.Remove("Y2AxisMax");
            currentConfig.AppSettings.Settings.Remove("XAxisGridView");
            currentConfig.AppSettings.Settings.Remove("YAxisGridView");
            currentConfig.AppSettings.Settings.Remove("Y2AxisGridView");
            currentConfig.AppSettings.Settings.Remove("IsLegendDisplay");
            // Booleans are stored as lowercase "true" or "false". The range boxes are saved as raw
            // text even while auto adjust is on.
            currentConfig.AppSettings.Settings.Add("IsGraphTittleVisible", ckbShowTitle.Checked ? "true" : "false");
            currentConfig.AppSettings.Settings.Add("GraphTittle", textBoxTitleText.Text);
            currentConfig.AppSettings.Settings.Add("XAxisTittle", textBoxDomainAxisTitle.Text);
            currentConfig.AppSettings.Settings.Add("YAxisTittle", textBoxRangeYTitle.Text);
            currentConfig.AppSettings.Settings.Add("Y2AxisTittle", textBoxRangeY2Title.Text);
            currentConfig.AppSettings.Settings.Add("AutoAxisY", ckbAutoAdjustRangeY.Checked ? "true" : "false");
            currentConfig.AppSettings.Settings.Add("AutoAxisY2", ckbAutoAdjustRangeY2.Checked ? "true" : "false");
            currentConfig.AppSettings.Settings.Add("YAxisMin", textBoxMiniRangeY.Text);
            currentConfig.AppSettings.Settings.Add("YAxisMax", textBoxMaxiRangeY.Text);
            currentConfig.AppSettings.Settings.Add("Y2AxisMin", textBoxMiniRangeY2.Text);
            currentConfig.AppSettings.Settings.Add("Y2AxisMax", textBoxMaxiRangeY2.Text);
            currentConfig.AppSettings.Settings.Add("XAxisGridView", chkXAxisGridView.Checked ? "true" : "false");
            currentConfig.AppSettings.Settings.Add("YAxisGridView", chkYAxisGridView.Checked ? "true" : "false");
            currentConfig.AppSettings.Settings.Add("Y2AxisGridView", chkY2AxisGridView.Checked ? "true" : "false");
            currentConfig.AppSettings.Settings.Add("IsLegendDisplay", ckbLegendDisplay.Checked ? "true" : "false");
            // Full mode writes every setting in the section, not only the changed ones.
            currentConfig.Save(ConfigurationSaveMode.Full);
            
        }

        /// <summary>
        /// validate the field inputs
        /// </summary>
        private bool validateField()
        {
            // Checks run in order, and the first failure shows a message, focuses a box and
            // returns false, which keeps the dialog open. Both Y boxes must be numeric even when
            // auto adjust ignores them.
            if ((!IsNumeric(textBoxMaxiRangeY.Text)) || (!IsNumeric(textBoxMiniRangeY.Text)))
            {
                MessageBox.Show("Range Y Minimum and Maximum must be numeric.", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Focus always goes to the max box, even when only the min box is invalid.
                textBoxMaxiRangeY.Focus();
                return false;

            }
            // Y2 gets the same numeric check as Y, again regardless of its auto-adjust state.
            if ((!IsNumeric(textBoxMaxiRangeY2.Text)) || (!IsNumeric(textBoxMiniRangeY2.Text)))
            {
                MessageBox.Show("Range Y2 Minimum and Maximum must be numeric.", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                textBoxMaxiRangeY2.Focus();
                return false;
            }
            // The ordering check runs only when the limits will actually be applied. Equal values
            // fail: min "10" and max "10" are rejected because 10 <= 10.
            if (!ckbAutoAdjustRangeY.Checked)   //if auto adjust is not checked
            {
                if (double.Parse(textBoxMaxiRangeY.Text) <= double.Parse(textBoxMiniRangeY.Text))
                {
                    MessageBox.Show("Minimum range shall be less than Maximum range.", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    textBoxMaxiRangeY.Focus();
                    return false;
                }
            }
            // Same ordering rule for Y2; both numbers are known to parse because of the checks
            // above.
            if (!ckbAutoAdjustRangeY2.Checked)
            {
                if (double.Parse(textBoxMaxiRangeY2.Text) <= double.Parse(textBoxMiniRangeY2.Text))
                {
                    MessageBox.Show("Minimum range shall be less than Maximum range.", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    textBoxMaxiRangeY2.Focus();
                    return false;
                }
            }
            // The border widths are parsed unconditionally in btnOK_Click, so they are always
            // checked.
            if (!IsNumeric(ckbAppBorderLineWidth.Text))
            {
                MessageBox.Show("Chart border width must be numeric.", "Error",
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                ckbAppBorderLineWidth.Focus();
                return false;
            }
            if (!IsNumeric(ckbChartAreaBorderWidth.Text))
            {
                MessageBox.Show("ChartArea border width must be numeric.", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                ckbChartAreaBorderWidth.Focus();
                return false;
            }
            // Reached only when every box that btnOK_Click parses holds a number and each manual
            // range has max greater than min.
            return true;
        }//validateField

        /// <summary>
        /// handler for cancel button click event
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without applying anything to the chart, although font and colour picks
            // already made remain in this form's fields.
            Close();
        }//btnCancel_Click


        /// <summary>
        /// GetColor returns the color 
        /// for the string color representation
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        private Color GetColor(string color)
        {
            // The match is exact and case-sensitive, so "white" or an unlisted name falls back to
            // White, the same as "White".
            switch (color)
            {
                case "White":
                    return Color.White;
                case "Blue":
                    return Color.Blue;
                case "Yellow":
                    return Color.Yellow;
                case "Red":
                    return Color.Red;
                case "Green":
                    return Color.Green;
                case "Gray":
                    return Color.Gray;
                case "Transparent":
                    return Color.Transparent;
                case "Black":
                    return Color.Black;
                case "DarkGray":
                    return Color.DarkGray;
                case "AliceBlue":
                    return Color.AliceBlue;
                case "Linen":
                    return Color.Linen;
                case "Pink":
                    return Color.Pink;
                case "Lime":
                    return Color.Lime;
                case "WhiteSmoke":
                    return Color.WhiteSmoke;
                case "MidnightBlue":
                    return Color.MidnightBlue;
                case "Bisque":
                    return Color.Bisque;
                case "DarkOrange":
                    return Color.DarkOrange;
                case "SlateGray":
                    return Color.SlateGray;
                default:
                    return Color.White;
            }
        }//GetColor

        /// <summary>
        /// GetChartDashStyle returns the 
        /// dash style for the given string
        /// </summary>
        /// <param name="style"></param>
        /// <returns></returns>
        private DashStyle GetChartDashStyle(string style)
        {
            // "NotSet" maps to DashStyle.Custom; any other unrecognised text, including an empty
            // string, becomes Solid.
            switch (style)
            {
                case "NotSet":
                    return DashStyle.Custom;
                case "Dash":
                    return DashStyle.Dash;
                case "DashDot":
                    return DashStyle.DashDot;
                case "DashDotDot":
                    return DashStyle.DashDotDot;
                case "Dot":
                    return DashStyle.Dot;
                case "Solid":
                    return DashStyle.Solid;
                default:
                    return DashStyle.Solid;
            }
        }//GetChartDashStyle
        /// <summary>
        /// select the symbol given the Drop Down item
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        private SymbolType setSymbol(string symbol)
        {
            // "Default" maps to SymbolType.Default, while unrecognised text gives SymbolType.None,
            // meaning no symbol is drawn.
            switch (symbol)
            {
                case "Circle":
                    return SymbolType.Circle;
                case "Diamond":
                    return SymbolType.Diamond;
                case "HDash":
                    return SymbolType.HDash;
                case "Default":
                    return SymbolType.Default;
                case "Plus":
                    return SymbolType.Plus;
                case "Square":
                    return SymbolType.Square;
                case "Star":
                    return SymbolType.Star;
                case "Triangle":
                    return SymbolType.Triangle;
                case "TriangleDown":
                    return SymbolType.TriangleDown;
                case "VDash":
                    return SymbolType.VDash;
                case "XCross":
                    return SymbolType.XCross;
                default:
                    return SymbolType.None;

            }
        }//setSymbol

        /// <summary>
        /// choose fill type based on input string
        /// </summary>
        /// <param name="fillType"></param>
        /// <returns></returns>
        private FillType setFillType(string fillType)
        {
            // Unrecognised text falls back to Solid, so the bar is filled even when the combo is
            // empty.
            switch (fillType)
            {
                case "None":
                    return FillType.None;
                case "Solid":
                    return FillType.Solid;
                case "Brush":
                    return FillType.Brush;
                case "GradientByColorValue":
                    return FillType.GradientByColorValue;
                case "GradientByX":
                    return FillType.GradientByX;
                case "GradientByY":
                    return FillType.GradientByY;
                case "GradientByZ":
                    return FillType.GradientByZ;
                default:
                    return FillType.Solid;
            }
        }//setFillType

        /// <summary>
        /// Determines whether input is a numeric
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        public static bool IsNumeric(object expression)
        {
            // NumberStyles.Float also accepts surrounding whitespace, a sign and an exponent:
            // "1e3" passes and later parses as 1000, while "1,000" fails here.
            double retNum;
            // The parse uses the current culture, as the range and width parses do, but without
            // thousands separators, and returns false for null or empty input.
            bool isNum = double.TryParse(Convert.ToString(expression),
                NumberStyles.Float,
                NumberFormatInfo.CurrentInfo, out retNum);

            // The parsed value is discarded; callers parse the text again themselves.
            return isNum;
        }//IsNumeric

        /// <summary>
        /// function to display font dialog for selecting legend font
        /// </summary>
        private void btnSelectLegFont_Click(object sender, EventArgs e)
        {
            FontDialog fd = new FontDialog();
            // The legend font follows the same seed, pick and echo pattern as the axis fonts;
            // btnOK_Click applies it to chartArea.Legend.
            fd.Font = new Font(legendFont.Family.ToString(),
                legendFont.Size, setFontStyle(legendFont));

            if (fd.ShowDialog() == DialogResult.OK)
            {
                legendFont = new FontSpec(fd.Font.FontFamily.GetName(0),
                    fd.Font.Size,
                    Color.Black,
                    fd.Font.Bold,
                    fd.Font.Italic,
                    fd.Font.Underline);

            }
            // Updated on both OK and Cancel, so it always reflects legendFont.
            textBoxLegendFont.Text = legendFont.Family.ToString() +
                ", " + getFontStyle(legendFont) + ", " + legendFont.Size.ToString();
        }//btnSelectLegFont_Click

        #endregion

        /// <summary>
        /// releases the resources used by the form
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose, not during
            // finalisation; the base call runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }//Dispose

        #endregion

    }
}
