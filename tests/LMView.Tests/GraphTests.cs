/*
 * Builds ZedGraph charts through GraphicsUtility's Graph.getGraph from small DataTables of text
 * readings and alarm limits, then checks the resulting pane's curves, objects, axis ranges and
 * rendered pixels. The Data and Alarm helpers supply the inputs. WriteConfig and Setting write and
 * read the appSettings file next to the Graph assembly, which getGraph and the GraphProperties
 * dialog both use for settings. The properties test depends on that file carrying over: a second
 * getGraph call must see what the dialog saved. Each test therefore needs a fresh start, which the
 * constructor and Dispose provide by deleting the file.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using GraphicsUtility.CLASS;
using GraphicsUtility.UI;
using Xunit;
using ZedGraph;

namespace LMView.Tests
{
    // LMView has a Graph of its own; these tests are about GraphicsUtility's.
    using Graph = GraphicsUtility.CLASS.Graph;

    /// <summary>
    /// The charts of GraphicsUtility: Graph.getGraph as the report engine calls it, and the graph
    /// properties dialog. Each test starts and ends without GraphicsUtility.dll.config.
    /// </summary>
    public class GraphTests : IDisposable
    {
        /// <summary>
        /// The same pattern writes every time cell and is passed as getGraph's last argument, so
        /// the times are parsed with the format they were written in.
        /// </summary>
        const string Fmt = "dd/MM/yyyy HH:mm:ss";
        /// <summary>
        /// The settings file is the assembly path with ".config" appended, the name .NET uses for a
        /// library's own configuration file.
        /// </summary>
        static readonly string ConfigFile = typeof(Graph).Assembly.Location + ".config";
        /// <summary>
        /// The base time for all readings: row i is T0 plus i minutes, so row 5 is 10:05.
        /// </summary>
        static readonly DateTime T0 = new DateTime(2026, 1, 1, 10, 0, 0);

        /// <summary>
        /// xUnit creates a new instance for each test, so this runs before every test; File.Delete
        /// does nothing when the file is absent.
        /// </summary>
        public GraphTests() { File.Delete(ConfigFile); }

        /// <summary>
        /// Deletes again after the test, so the settings one test saves cannot change the next
        /// test's charts.
        /// </summary>
        public void Dispose() { File.Delete(ConfigFile); }

        // Time in column 0, then Ch1..Ch3, all as text, as the reports pass them.
        static DataTable Data()
        {
            // Ch1 rises 20..29, Ch2 falls 30..21 and Ch3 runs 60..69, one row per minute. Ch3 sits
            // far above the others, which makes its move to the Y2 axis easy to see.
            DataTable data = new DataTable();
            data.Columns.Add("Date Time");
            data.Columns.Add("Ch1");
            data.Columns.Add("Ch2");
            data.Columns.Add("Ch3");
            for (int i = 0; i < 10; i++)
                data.Rows.Add(T0.AddMinutes(i).ToString(Fmt), (20 + i).ToString(), (30 - i).ToString(), (60 + i).ToString());
            return data;
        }

        // One column per channel: row 0 the lower limit, row 1 the upper limit.
        static DataTable Alarm()
        {
            // Only Ch1 has limits, so at most one alarm band is drawn. It spans 22 to 28.
            DataTable alarm = new DataTable();
            alarm.Columns.Add("Ch1");
            alarm.Rows.Add("22");
            alarm.Rows.Add("28");
            return alarm;
        }

        /// <summary>
        /// Takes key and value in alternating order and writes them as add elements under
        /// configuration/appSettings. An odd count throws IndexOutOfRange on the last key.
        /// </summary>
        static void WriteConfig(params string[] keyValues)
        {
            XElement settings = new XElement("appSettings");
            for (int i = 0; i < keyValues.Length; i += 2)
                settings.Add(new XElement("add", new XAttribute("key", keyValues[i]), new XAttribute("value", keyValues[i + 1])));
            new XDocument(new XElement("configuration", settings)).Save(ConfigFile);
        }

        static string Setting(string key)
        {
            // Single throws if the key is missing or written twice, so each assertion on a setting
            // also checks that the key is unique.
            return XDocument.Load(ConfigFile).Descendants("add").Single(e => (string)e.Attribute("key") == key).Attribute("value").Value;
        }

        static T Find<T>(Control form, string name) where T : Control
        {
            // Searches all nested controls; Single fails unless exactly one control has that name.
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void LineChartDrawsEachChannelTheAlarmBandBehindTheCurvesMarkersAndAY2Series()
        {
            // The setting keyed by the channel name "Ch3" with value "true" is what the assertions
            // below expect to put Ch3 on Y2.
            WriteConfig("Ch3", "true");
            // The 9-argument overload reads markers in the E006 layout: event code, time, values.
            DataTable marker = new DataTable();
            foreach (string c in new[] { "Code", "Time", "Ch1", "Ch2", "Ch3" }) marker.Columns.Add(c);
            // Only Ch1 has a value in this marker row, 23 at 10:03. The empty Ch2 and Ch3 cells
            // are skipped, so the marker curve gets one point.
            marker.Rows.Add("A", T0.AddMinutes(3).ToString(Fmt), "23", "", "");
            DataTable annotation = new DataTable();
            foreach (string c in new[] { "Time", "Value", "Text", "Series" }) annotation.Columns.Add(c);
            // An annotation row: at 10:08, value 21 on series Ch1, with the text expected as a
            // TextObj on the pane.
            annotation.Rows.Add(T0.AddMinutes(8).ToString(Fmt), "21", "Door opened", "Ch1");
            Graph graph = new Graph();

            ZedGraphControl chart = graph.getGraph(Data(), Alarm(), marker, "", GraphConstants.ChartType.CHART, true, false, annotation, Fmt);

            GraphPane pane = chart.GraphPane;
            // Channel curves come in column order, and the marker curve is added after them.
            Assert.Equal(new[] { "Ch1", "Ch2", "Ch3", "Alarm Trigger" }, pane.CurveList.Select(c => c.Label.Text));
            Assert.Equal(10, pane.CurveList["Ch1"].Points.Count);
            Assert.Equal(1, pane.CurveList["Alarm Trigger"].Points.Count);
            Assert.True(pane.CurveList["Ch3"].IsY2Axis);
            Assert.True(pane.Y2Axis.IsVisible);
            // getSeriesInfo follows the same order as CurveList, and only the third channel is on
            // Y2.
            Assert.Equal(new[] { false, false, true, false }, graph.getSeriesInfo().Select(s => s.IsOnY2Axis()));
            // One BoxObj, because Alarm has a column for Ch1 only.
            Assert.Single(pane.GraphObjList.OfType<BoxObj>());
            Assert.Single(pane.GraphObjList.OfType<TextObj>(), t => t.Text == "Door opened");
            // Ch1 reads 25 at 10:05, inside the 22..28 band: the curve shows there, not the band.
            chart.Width = 700;
            chart.Height = 400;
            using (Bitmap image = (Bitmap)chart.GetImage())
            {
                // Row 5: 10:05 with Ch1 = 20 + 5 = 25, a point on the Ch1 line inside the band.
                PointF point = pane.GeneralTransform(new XDate(T0.AddMinutes(5)), 25, CoordType.AxisXYScale);
                Assert.Equal(Color.Blue.ToArgb(), image.GetPixel((int)Math.Round(point.X), (int)Math.Round(point.Y)).ToArgb());
                // At 10:00:30 no curve passes 25, so the pixel there shows the band, not the white chart.
                point = pane.GeneralTransform(new XDate(T0.AddSeconds(30)), 25, CoordType.AxisXYScale);
                // At 10:00:30 the Y1 lines are near 20.5 (Ch1) and 29.5 (Ch2), and Ch3 is on Y2,
                // so value 25 there falls only on the band.
                Assert.NotEqual(Color.White.ToArgb(), image.GetPixel((int)Math.Round(point.X), (int)Math.Round(point.Y)).ToArgb());
            }
        }

        [Fact]
        public void AlarmRowsAfterTheTwoLimitsDoNotWidenTheYRange()
        {
            // The report engine adds the channel type and precision as rows 2 and 3.
            DataTable alarm = Alarm();
            // Rows 2 and 3 hold "0" and "1". If they were taken as limits, the Y axis would be
            // stretched down to 0.
            alarm.Rows.Add("0");
            alarm.Rows.Add("1");

            // No config is written, so Ch3 (60..69) stays on Y1. The lowest value drawn is Ch1's
            // 20, and the band is 22..28.
            GraphPane pane = new Graph().getGraph(Data(), alarm, null, "", GraphConstants.ChartType.CHART, true, false, null, Fmt).GraphPane;

            // The message argument reports the actual minimum if the check fails.
            Assert.True(pane.YAxis.Scale.Min > 10, pane.YAxis.Scale.Min.ToString());
        }

        [Fact]
        public void BarChartDrawsTheLastReadingOfEachChannel()
        {
            DataTable data = new DataTable();
            data.Columns.Add("Date Time");
            // The channel columns are typed double here rather than text, which shows getGraph
            // also takes numeric cells.
            foreach (string c in new[] { "Ch1", "Ch2", "Ch3" }) data.Columns.Add(c, typeof(double));
            data.Rows.Add(T0.ToString(Fmt), 1.0, 2.0, 3.0);
            // The last row differs from the first (1, 2, 3), so the bars show which row was used.
            data.Rows.Add(T0.AddMinutes(1).ToString(Fmt), 21.5, 26.0, 33.0);
            DataTable alarm = new DataTable();
            foreach (string c in new[] { "Ch1", "Ch2", "Ch3" }) alarm.Columns.Add(c, typeof(double));
            alarm.Rows.Add(22.0, 22.0, 22.0);
            alarm.Rows.Add(28.0, 28.0, 28.0);

            // Chart type BarChart with the first flag false and no markers or annotations.
            ZedGraphControl chart = new Graph().getGraph(data, alarm, null, "", GraphConstants.ChartType.BarChart, false, false, null, Fmt);

            BarItem bars = Assert.IsType<BarItem>(chart.GraphPane.CurveList.Single());
            // A single BarItem holds one point per channel, with the values from the last row.
            Assert.Equal(new[] { 21.5, 26.0, 33.0 }, Enumerable.Range(0, bars.Points.Count).Select(i => bars.Points[i].Y));
            // Channel names become the X axis text labels, in column order.
            Assert.Equal(new[] { "Ch1", "Ch2", "Ch3" }, chart.GraphPane.XAxis.Scale.TextLabels);
            // Rendering the bar chart must not throw.
            Assert.NotNull(chart.GetImage());
        }

        [Fact]
        public void PropertiesDialogAppliesTitleRangeAndLegendOnOkAndTheNextChartKeepsThem()
        {
            // The band flag is false here; the dialog's changes are checked on this chart's own
            // pane.
            ZedGraphControl chart = new Graph().getGraph(Data(), Alarm(), null, "", GraphConstants.ChartType.CHART, false, false, null, Fmt);
            // As LMGraph opens it: the DataTable constructor, modeless.
            using (GraphProperties dialog = new GraphProperties(chart, chart.GraphPane, Data()))
            {
                // Show then DoEvents lets the form load and lay out its controls before they are
                // set.
                dialog.Show();
                Application.DoEvents();
                Find<CheckBox>(dialog, "ckbShowTitle").Checked = true;
                Find<TextBox>(dialog, "textBoxTitleText").Text = "Batch 7";
                // Auto range must be off, or the minimum and maximum typed below would not be
                // used.
                Find<CheckBox>(dialog, "ckbAutoAdjustRangeY").Checked = false;
                Find<TextBox>(dialog, "textBoxMiniRangeY").Text = "0";
                Find<TextBox>(dialog, "textBoxMaxiRangeY").Text = "50";
                Find<CheckBox>(dialog, "ckbLegendDisplay").Checked = true;

                // OK both applies the changes to the pane and writes them to the settings file, as
                // the following assertions check.
                Find<Button>(dialog, "btnOK").PerformClick();

                // After OK the modeless dialog hides itself.
                Assert.False(dialog.Visible);
            }
            GraphPane pane = chart.GraphPane;
            Assert.True(pane.Title.IsVisible);
            Assert.Equal("Batch 7", pane.Title.Text);
            Assert.Equal(0, pane.YAxis.Scale.Min);
            Assert.Equal(50, pane.YAxis.Scale.Max);
            Assert.True(pane.Legend.IsVisible);
            // "GraphTittle" is the key as the dialog writes it.
            Assert.Equal("Batch 7", Setting("GraphTittle"));
            Assert.Equal("false", Setting("AutoAxisY"));
            Assert.Equal("50", Setting("YAxisMax"));
            Assert.Equal("true", Setting("IsLegendDisplay"));

            // A report chart with the alarm band reads the same settings back.
            GraphPane next = new Graph().getGraph(Data(), Alarm(), null, "", GraphConstants.ChartType.CHART, true, false, null, Fmt).GraphPane;
            Assert.Equal("Batch 7", next.Title.Text);
            Assert.Equal(50, next.YAxis.Scale.Max);
            Assert.True(next.Legend.IsVisible);
        }

        [Fact]
        public void SeriesSymbolListOnlyOffersSymbolsThatOkApplies()
        {
            // With a null alarm table no band is drawn, so every curve is a LineItem and the cast
            // cannot fail.
            ZedGraphControl chart = new Graph().getGraph(Data(), null, null, "", GraphConstants.ChartType.CHART, false, false, null, Fmt);
            LineItem[] lines = chart.GraphPane.CurveList.Cast<LineItem>().ToArray();
            // The LineItem[] constructor opens the dialog on these series, so OK changes the
            // objects in lines.
            using (GraphProperties dialog = new GraphProperties(chart, chart.GraphPane, lines))
            {
                dialog.Show();
                Application.DoEvents();
                // The first ComboBox in the layout panel is taken as the symbol list of the first
                // series.
                ComboBox symbols = Find<TableLayoutPanel>(dialog, "tableLayoutPanel").Controls.OfType<ComboBox>().First();
                foreach (string item in symbols.Items.Cast<string>())
                    Assert.True(Enum.IsDefined(typeof(SymbolType), item), item);
                symbols.SelectedItem = "TriangleDown";

                Find<Button>(dialog, "btnOK").PerformClick();
            }
            // The choice is applied directly to the first LineItem passed to the dialog.
            Assert.Equal(SymbolType.TriangleDown, lines[0].Symbol.Type);
        }

        [Fact]
        public void IsNumericTakesNaNButNotEmptyText()
        {
            // A NaN marker cell draws a gap line; an empty one is skipped.
            Assert.True(GraphConstants.IsNumeric("NaN"));
            // Empty text is not numeric, which is why empty marker cells add no point.
            Assert.False(GraphConstants.IsNumeric(""));
        }

        [Fact]
        public void DefaultChartTypeIsNoChartAndTheCallersNamesAreTheTwoCharts()
        {
            // default(ChartType) is the member with value 0; neither chart type may have it.
            Assert.NotEqual(GraphConstants.ChartType.LineChart, default(GraphConstants.ChartType));
            Assert.NotEqual(GraphConstants.ChartType.BarChart, default(GraphConstants.ChartType));
            // These are alias names that must all equal LineChart, so callers using any of them
            // get a line chart.
            foreach (GraphConstants.ChartType line in new[] { GraphConstants.ChartType.CHART, GraphConstants.ChartType.LINE,
                GraphConstants.ChartType.Line, GraphConstants.ChartType.TIME, GraphConstants.ChartType.LINE_GRAPH })
                Assert.Equal(GraphConstants.ChartType.LineChart, line);
            Assert.Equal(GraphConstants.ChartType.BarChart, GraphConstants.ChartType.BAR_GRAPH);
        }
    }
}
