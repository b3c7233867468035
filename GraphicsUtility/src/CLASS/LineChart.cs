/*
 * Builds and maintains a ZedGraph line chart from a data table whose column 0 holds time stamps
 * (or row labels when IS7_4App is set) and whose other columns each hold one channel, then
 * overlays marker curves, annotation text and alarm bands or lines. The constructor runs a fixed
 * sequence: makeSeries, setSeriesOnY2Axis, marker building, setAllAxis, resetAllAxis,
 * makeAnnotation and setSeriesOnMulipleYAxis. Later public calls zoom, switch alarm overlays, pick
 * channels, move curves between axes or append rows. lineItems and lstSeriesInfo are filled side
 * by side and read by index, and lstMarkerLineObj is added back each time the pane's object list
 * is cleared. Axis and series settings live as appSettings in the executable's configuration file,
 * and missing keys are written with defaults on first use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using System.Configuration;
using System.Globalization;
using System.Data;
using ZedGraph;
using GraphicsUtility.UI;
using System.Collections;
using System.Reflection;
using System.Linq;

namespace GraphicsUtility.CLASS
{
    /// <summary>
    /// Holds the pane, the source tables and the computed ranges. Every curve and graph object it
    /// makes is added straight to the pane it was given.
    /// </summary>
    class LineChart
    {
        /// <summary>
        /// Control whose pane is drawn on; AxisChange and Invalidate are called on it after ranges
        /// change.
        /// </summary>
        private ZedGraphControl grpahControl;
        /// <summary>
        /// Pane of grpahControl, read once in the constructor; every curve, axis and graph object
        /// in this class is set on it.
        /// </summary>
        private GraphPane graphPane;
        /// <summary>
        /// Source rows. Column 0 is the X value: a time string in dateTimeFormat, or any text when
        /// IS7_4App is set. Each later column is one channel, and its position picks both its
        /// palette color and its bit in channelOnOff.
        /// </summary>
        private DataTable dataDataTable;
        /// <summary>
        /// Alarm limits, one column per channel, with row meanings set by the overlay in use. Read
        /// by the alarm methods, and by setMinMaxY and setMinMaxY2 when alarmOn is set or an axis
        /// has no curves.
        /// </summary>
        private DataTable alarmDataTable;
        /// <summary>
        /// Marker rows; null skips every marker curve. The column layout differs between
        /// makeMarker, makeMarker_E051 and makeMarker_E006_App.
        /// </summary>
        private DataTable markerDataTable;
        /// <summary>
        /// Annotation rows of time, Y value, text and axis key. When the table has rows, it also
        /// enlarges the top padding of both Y ranges.
        /// </summary>
        private DataTable annotationDataTable;
        /// <summary>
        /// Every curve made by makeSeries and the marker methods, in creation order. Index i
        /// matches lstSeriesInfo[i], and the axis methods rely on that match. Axis ranges are
        /// computed only from these curves.
        /// </summary>
        private List<LineItem> lineItems;
        /// <summary>
        /// Dashed vertical lines for NaN marker values. They are kept outside the pane's object
        /// list so that each method that clears that list can add them back.
        /// </summary>
        private List<LineObj> lstMarkerLineObj;
        /// <summary>
        /// Legend name, color and axis flag for each curve in lineItems, in the same order; handed
        /// out by getSeriesInfo.
        /// </summary>
        private readonly List<SeriesInfo> lstSeriesInfo;
        /// <summary>
        /// Current X range: XDate day numbers in date mode, row positions in text mode. Zoom-in
        /// narrows it and setMinMaxX recomputes it.
        /// </summary>
        private double minvalX;
        private double maxvalX;
        /// <summary>
        /// Current primary Y range, already padded by setMinMaxY.
        /// </summary>
        private double minvalY;
        private double maxvalY;
        /// <summary>
        /// Current Y2 range, already padded by setMinMaxY2.
        /// </summary>
        private double minvalY2;
        private double maxvalY2;
        /// <summary>
        /// When true, setMinMaxY and setMinMaxY2 widen the ranges to include every alarm limit. The
        /// alarm methods set it and setAlarmOff clears it.
        /// </summary>
        private bool alarmOn;
        /// <summary>
        /// Whether any curve is on the primary Y axis. checkAxis recomputes it before each axis
        /// setup, so the initial true matters only before the first setAllAxis.
        /// </summary>
        private bool YAxisOn = true;
        /// <summary>
        /// Whether any curve is on the Y2 axis; it also gates the Y2 part of zooming.
        /// </summary>
        private bool Y2AxisOn;
        /// <summary>
        /// Unzoomed ranges from the last setMinMax call; xAxisZoomOut restores the X scale from
        /// orgMinX and orgMaxX.
        /// </summary>
        private double orgMinX;
        private double orgMaxX;
        private double orgMinY;
        private double orgMaxY;
        private double orgMinY2;
        private double orgMaxY2;
        private Color[] colors = new Color[24];
        /// <summary>
        /// Palette indexed by channel position; setColors fills it once with 240 entries.
        /// </summary>
        private List<Color> lstColor = new List<Color>();
        // (*7.4 express)
        private string[] X_string;
        /// <summary>
        /// Exact format for parsing every time cell with the invariant culture, and for the date
        /// axis labels; the full constructor replaces this default with its argument.
        /// </summary>
        private string dateTimeFormat = "dd/MM/yyyy HH:mm:ss";
        /// <summary>
        /// One flag per value column of dataDataTable: bit n belongs to column n + 1. All flags
        /// start on, and an off bit skips both the data curve and that channel's marker curves.
        /// </summary>
        private BitArray channelOnOff;
        /// <summary>
        /// Mode flags from the constructor. IS7_4App switches to a text X axis and the
        /// setAlarmOn7_4 overlay. IS_E051_App and IS_E006_App pick the marker layout, and
        /// IS_E051_App also picks setAlarmOn_E051.
        /// </summary>
        private bool IS7_4App;
        private bool IS_E051_App;
        private bool IS_E006_App;

        /// <summary>
        /// The shorter constructors fill in defaults: no marker or annotation table, alarm overlay
        /// and legend off, the default time format and no mode flag.
        /// </summary>
        public LineChart(ZedGraphControl chart, DataTable data, DataTable alarm)
            : this(chart, data, alarm, null, false, false)
        {
        }

        public LineChart(ZedGraphControl chart, DataTable data, DataTable alarm, DataTable marker)
            : this(chart, data, alarm, marker, false, false)
        {
        }

        public LineChart(ZedGraphControl chart, DataTable data, DataTable alarm, DataTable marker, bool bAlarmOn, bool bLegend)
            : this(chart, data, alarm, marker, bAlarmOn, bLegend, null)
        {
        }

        public LineChart(ZedGraphControl chart, DataTable data, DataTable alarm, DataTable marker, bool bAlarmOn, bool bLegend, DataTable annotation)
            : this(chart, data, alarm, marker, bAlarmOn, bLegend, annotation, "dd/MM/yyyy HH:mm:ss")
        {
        }

        public LineChart(ZedGraphControl chart, DataTable data, DataTable alarm, DataTable marker, bool bAlarmOn, bool bLegend, DataTable annotation, string sDateTimeFormat)
            : this(chart, data, alarm, marker, bAlarmOn, bLegend, annotation, sDateTimeFormat, false, false, false)
        {
        }

        /// <summary>
        /// Stores the inputs, then builds the chart in the order traced below. data needs at least
        /// one column, because the channel flags are sized Columns.Count - 1.
        /// </summary>
        public LineChart(ZedGraphControl chart, DataTable data, DataTable alarm, DataTable marker, bool bAlarmOn, bool bLegend, DataTable annotation, string sDateTimeFormat, bool bIS7_4App, bool bIS_E051_App, bool bIS_E006_App)
        {
            lineItems = new List<LineItem>();
            lstSeriesInfo = new List<SeriesInfo>();
            grpahControl = chart;
            graphPane = grpahControl.GraphPane;
            dataDataTable = data;
            alarmDataTable = alarm;
            markerDataTable = marker;
            annotationDataTable = annotation;
            lstMarkerLineObj = new List<LineObj>();
            alarmOn = bAlarmOn;
            graphPane.Legend.IsVisible = bLegend;
            dateTimeFormat = sDateTimeFormat;
            IS7_4App = bIS7_4App;
            IS_E051_App = bIS_E051_App;
            IS_E006_App = bIS_E006_App;
            // A table holding only the time column gives an empty BitArray, and so no curves.
            channelOnOff = new BitArray(data.Columns.Count - 1, true);
            // The palette is filled before makeSeries, which indexes it by column.
            setColors();

            try
            {
                // Curves come first. setSeriesOnY2Axis reads them by index and moves each one to
                // its saved axis before any range is computed.
                makeSeries();
                setSeriesOnY2Axis();

                // Marker failures are swallowed here, so a bad marker table still leaves the data
                // curves and the axes in place.
                try
                {
                    if (markerDataTable != null)
                    {
                        if (IS_E051_App)
                        {
                            makeMarker_E051();
                        }
                        else if (IS_E006_App)
                        {
                            makeMarker_E006_App();
                        }
                        else
                        {
                            makeMarker();
                        }
                    }
                }
                catch (Exception ex1)
                {
                }
                // Ranges are computed after the markers exist, so marker points count toward them.
                // resetAllAxis then overwrites the computed titles, steps and, when auto scaling
                // is off, the ranges with saved settings.
                setAllAxis();
                resetAllAxis();
                if (annotationDataTable != null)
                {
                    // Annotations are added after the axes are set; the alarm branch below clears
                    // them and adds them again.
                    makeAnnotation();
                }
                // Runs last because it copies the Y2 axis range, title and grid, as left by
                // setAllAxis and resetAllAxis, onto the added Y axis.
                setSeriesOnMulipleYAxis();
            }
            catch (Exception ex)
            {
                // Any failure above ends construction here, before the alarm overlay and the final
                // axis formats are set. Curves made so far stay on the pane.
                MessageBox.Show("Invalid data, cannot generate graph. \n" + ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The alarm overlay is built only after the axes are set, because the overlay calls
            // setAllAxis and draws lines across the current X scale. setAllAxis puts back the
            // computed titles and ranges, so the saved settings are applied again after it.
            if (bAlarmOn)
            {
                // Each overlay is drawn for alarm column 0, which belongs to the first value
                // column.
                if (IS7_4App)
                {
                    setAlarmOn7_4(0);
                }
                else if (IS_E051_App)
                {
                    setAlarmOn_E051(0);
                }
                else
                {
                    setAlarmOn(0);
                }
                // The overlay cleared the annotations, so they are drawn again over it.
                if (annotationDataTable != null)
                {
                    makeAnnotation();
                }
                resetAllAxis();
            }

            // In text mode the X values are row positions, and X_string gives the label for each.
            // Otherwise the axis shows XDate values in dateTimeFormat; because this runs after
            // resetAllAxis, it replaces any saved XAxisScaleFormat in date mode.
            if (IS7_4App)
            {
                graphPane.XAxis.Type = AxisType.Text;
                graphPane.XAxis.Scale.TextLabels = X_string;
            }
            else
            {
                graphPane.XAxis.Type = AxisType.Date;
                graphPane.XAxis.Scale.Format = dateTimeFormat;
                graphPane.XAxis.Scale.Mag = 0;
            }
            // Mag = 0 keeps ZedGraph from scaling the labels by a power of ten, and "0.0" shows
            // one decimal, so 23.456 shows as 23.5.
            graphPane.YAxis.Scale.Format = "0.0";
            graphPane.YAxis.Scale.Mag = 0;
            graphPane.Y2Axis.Scale.Format = "0.0";
            graphPane.Y2Axis.Scale.Mag = 0;
        }

        /// <summary>
        /// Fills lstColor with 24 fixed colors, then a 6 by 6 by 6 grid where R, G and B each take
        /// 0, 50, 100, 150, 200 and 250 (250 + 50 passes 255). The grid adds 216 colors, for 240 in
        /// all. Channel n uses entry n - 1, so the list size bounds how many value columns can be
        /// drawn.
        /// </summary>
        private void setColors()
        {
            lstColor.Add(Color.FromArgb(0, 0, 255));
            lstColor.Add(Color.FromArgb(255, 0, 0));
            lstColor.Add(Color.FromArgb(0, 255, 0));
            lstColor.Add(Color.FromArgb(0, 255, 255));
            lstColor.Add(Color.FromArgb(255, 255, 0));
            lstColor.Add(Color.FromArgb(255, 0, 255));
            lstColor.Add(Color.FromArgb(0, 128, 0));
            lstColor.Add(Color.FromArgb(128, 0, 128));

            lstColor.Add(Color.FromArgb(207, 87, 39));
            lstColor.Add(Color.FromArgb(55, 135, 55));
            lstColor.Add(Color.FromArgb(23, 119, 175));
            lstColor.Add(Color.FromArgb(191, 239, 127));
            lstColor.Add(Color.FromArgb(175, 127, 47));
            lstColor.Add(Color.FromArgb(215, 127, 191));
            lstColor.Add(Color.FromArgb(47, 47, 103));
            lstColor.Add(Color.FromArgb(143, 167, 119));

            lstColor.Add(Color.FromArgb(247, 143, 95));
            lstColor.Add(Color.FromArgb(79, 167, 71));
            lstColor.Add(Color.FromArgb(7, 127, 223));
            lstColor.Add(Color.FromArgb(159, 71, 175));
            lstColor.Add(Color.FromArgb(239, 119, 87));
            lstColor.Add(Color.FromArgb(2, 71, 105));
            lstColor.Add(Color.FromArgb(180, 186, 34));
            lstColor.Add(Color.FromArgb(128, 0, 0));


            int ColorDeviation = 50;
            for (int R = 0; R < 255; R = R + ColorDeviation)
            {
                for (int G = 0; G < 255; G = G + ColorDeviation)
                {
                    for (int B = 0; B < 255; B = B + ColorDeviation)
                    {
                        lstColor.Add(Color.FromArgb(R, G, B));
                    }
                }
            }
        }

        /// <summary>
        /// Adds one curve per enabled value column, colored by column position so a channel keeps
        /// its color when others are off. A parse failure shows the exception and stops the loop;
        /// curves already added stay in lineItems and on the pane.
        /// </summary>
        private void makeSeries()
        {
            try
            {
                for (int column = 1; column < dataDataTable.Columns.Count; column++)
                {
                    if (channelOnOff[column - 1])
                    {
                        // (*7.4 express)
                        if (IS7_4App)
                        {
                            // Each row's column 0 text becomes a label, and the curve gets no X
                            // array, so its points go by row position. X_string is rebuilt for
                            // every column with the same labels.
                            double[] temperatures = new double[dataDataTable.Rows.Count];
                            X_string = new string[dataDataTable.Rows.Count];
                            for (int row = 0; row < dataDataTable.Rows.Count; row++)
                            {
                                X_string[row] = dataDataTable.Rows[row][0].ToString();
                                // Values are parsed with the current culture, unlike the time
                                // strings, so the decimal separator follows the machine's
                                // settings.
                                temperatures[row] = Double.Parse(dataDataTable.Rows[row][column].ToString());
                            }

                            // A single row is drawn as a circle, because its line is hidden until
                            // there are two points. The legend entry is hidden only for an empty
                            // table.
                            SymbolType symbolType = (dataDataTable.Rows.Count == 1 ? SymbolType.Circle : SymbolType.Default);
                            LineItem curve = graphPane.AddCurve(dataDataTable.Columns[column].Caption, null, temperatures, lstColor[column - 1], symbolType);
                            curve.Symbol.Size = 2.5f;
                            curve.Symbol.Fill.Type = FillType.Solid;
                            curve.Label.IsVisible = (dataDataTable.Rows.Count > 0);

                            curve.Line.Width = 1.0f;
                            curve.Line.IsVisible = (dataDataTable.Rows.Count > 1);

                            lineItems.Add(curve);
                            lstSeriesInfo.Add(new SeriesInfo().Name(dataDataTable.Columns[column].Caption).Color(lstColor[column - 1]));

                        }
                        else
                        {
                            PointPairList dataPointList = new PointPairList();

                            for (int row = 0; row < dataDataTable.Rows.Count; row++)
                            {
#pragma warning disable
                                // Time cells must match dateTimeFormat exactly. XDate turns the
                                // DateTime into a day number, which becomes the X value.
                                double time = new XDate(DateTime.ParseExact(dataDataTable.Rows[row][0].ToString(), dateTimeFormat, CultureInfo.InvariantCulture));
#pragma warning restore

                                double value = Double.Parse(dataDataTable.Rows[row][column].ToString());
                                dataPointList.Add(time, value);
                            }

                            SymbolType symbolType = (dataDataTable.Rows.Count == 1 ? SymbolType.Circle : SymbolType.Default);
                            LineItem curve = graphPane.AddCurve(dataDataTable.Columns[column].Caption, dataPointList, lstColor[column - 1], symbolType);
                            curve.Symbol.Size = 2.5f;
                            curve.Symbol.Fill.Type = FillType.Solid;
                            curve.Label.IsVisible = (dataDataTable.Rows.Count > 0);

                            curve.Line.Width = 1.0f;
                            curve.Line.IsVisible = (dataDataTable.Rows.Count > 1);


                            lineItems.Add(curve);
                            lstSeriesInfo.Add(new SeriesInfo().Name(dataDataTable.Columns[column].Caption).Color(lstColor[column - 1]));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Builds one "Tag" curve of diamonds per enabled channel. The marker table is laid out
        /// like the data table: column 0 holds times and column n the channel of data column n.
        /// Only cells that pass GraphConstants.IsNumeric are used, and the dashed lines are added
        /// to the pane once, after every channel.
        /// </summary>
        private void makeMarker()
        {
            for (int column = 1; column < markerDataTable.Columns.Count; column++)
            {
                if (channelOnOff[column - 1])
                {

                    PointPairList downTimeMarkerList = new PointPairList();
                    for (int row = 0; row < markerDataTable.Rows.Count; row++)
                    {
                        if (GraphConstants.IsNumeric(markerDataTable.Rows[row][column].ToString()))
                        {
#pragma warning disable
                            double time = new XDate(DateTime.ParseExact(markerDataTable.Rows[row][0].ToString(), dateTimeFormat, CultureInfo.InvariantCulture));
#pragma warning restore

                            double value = Double.Parse(markerDataTable.Rows[row][column].ToString());
                            downTimeMarkerList.Add(time, value);

                            // A NaN value also gets a dashed vertical line at its time, spanning
                            // the full plot height (Y chart fraction 0 to 1) and clipped to the
                            // plot.
                            if (double.IsNaN(value))
                            {
                                LineObj lineObj = new LineObj(lstColor[column - 1], time, 0.0, time, 1.0);
                                lineObj.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
                                lineObj.IsClippedToChartRect = true;
                                lineObj.Line.Style = DashStyle.Dash;
                                lineObj.Line.Width = 1;
                                lstMarkerLineObj.Add(lineObj);
                            }
                        }
                    }

                    // A channel with no usable marker cell adds no curve, so lineItems can hold
                    // fewer marker curves than there are channels.
                    if (downTimeMarkerList.Count > 0)
                    {
                        LineItem item = graphPane.AddCurve("Tag", downTimeMarkerList, lstColor[column - 1], SymbolType.Diamond);
                        item.Line.IsVisible = false;
                        item.Line.Width = 2;

                        lineItems.Add(item);
                        lstSeriesInfo.Add(new SeriesInfo().Name("Tag").Color(lstColor[column - 1]));
                    }
                }
            }
            graphPane.GraphObjList.AddRange(lstMarkerLineObj.ToArray());
        }

        /// <summary>
        /// Column 0 holds times, column 1 a node ID, and columns 2 onward the channels, so the
        /// channel bit and palette index are column - 2. A1–A4 and B1–B4 rows count only in columns
        /// whose name lacks "Humidity (%RH)". A5–A8 and B5–B8 rows count only in columns whose name
        /// has it, and any other ID counts in every column.
        /// </summary>
        private void makeMarker_E051()
        {
            for (int column = 2; column < markerDataTable.Columns.Count; column++)
            {
                if (channelOnOff[column - 2])
                {
                    bool isHumidityColumn = markerDataTable.Columns[column].ColumnName.Contains("Humidity (%RH)");

                    PointPairList PointList_A1_A2_A3_A4 = new PointPairList();
                    PointPairList PointList_A5_A6_A7_A8 = new PointPairList();

                    PointPairList PointList_B1_B2_B3_B4 = new PointPairList();
                    PointPairList PointList_B5_B6_B7_B8 = new PointPairList();

                    PointPairList PointListOther = new PointPairList();

                    for (int row = 0; row < markerDataTable.Rows.Count; row++)
                    {
                        if (GraphConstants.IsNumeric(markerDataTable.Rows[row][column].ToString()))
                        {
#pragma warning disable
                            double time = new XDate(DateTime.ParseExact(markerDataTable.Rows[row][0].ToString(), dateTimeFormat, CultureInfo.InvariantCulture));
#pragma warning restore

                            // value is parsed in every branch, even when the point is dropped, so
                            // the NaN line below is still drawn for rows that add no point.
                            double value = 0;

                            string nodeID1 = markerDataTable.Rows[row][1].ToString(); //nodeID

                            if (nodeID1 == "B1" || nodeID1 == "B2" || nodeID1 == "B3" || nodeID1 == "B4")
                            {
                                value = Double.Parse(markerDataTable.Rows[row][column].ToString());
                                if (!isHumidityColumn)
                                    PointList_B1_B2_B3_B4.Add(time, value);
                            }
                            else if (nodeID1 == "B5" || nodeID1 == "B6" || nodeID1 == "B7" || nodeID1 == "B8")
                            {
                                value = Double.Parse(markerDataTable.Rows[row][column].ToString());
                                if (isHumidityColumn)
                                    PointList_B5_B6_B7_B8.Add(time, value);
                            }
                            else if (nodeID1 == "A5" || nodeID1 == "A6" || nodeID1 == "A7" || nodeID1 == "A8")
                            {
                                value = Double.Parse(markerDataTable.Rows[row][column].ToString());
                                if (isHumidityColumn)
                                    PointList_A5_A6_A7_A8.Add(time, value);
                            }
                            else if (nodeID1 == "A1" || nodeID1 == "A2" || nodeID1 == "A3" || nodeID1 == "A4")
                            {
                                value = Double.Parse(markerDataTable.Rows[row][column].ToString());
                                if (!isHumidityColumn)
                                    PointList_A1_A2_A3_A4.Add(time, value);
                            }
                            else
                            {
                                value = Double.Parse(markerDataTable.Rows[row][column].ToString());
                                PointListOther.Add(time, value);
                            }

                            if (double.IsNaN(value))
                            {
                                LineObj lineObj = new LineObj(lstColor[column - 1], time, 0.0, time, 1.0);
                                lineObj.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
                                lineObj.IsClippedToChartRect = true;
                                lineObj.Line.Style = DashStyle.Dash;
                                lineObj.Line.Width = 1;
                                lstMarkerLineObj.Add(lineObj);
                            }
                        }
                    }


                    // Up to five diamond curves per channel, in this order. The set and manual
                    // curves use the channel color, while both reset curves use lstColor[6], the
                    // seventh palette entry (0, 128, 0).
                    if (PointList_A1_A2_A3_A4.Count > 0)
                    {
                        LineItem item = graphPane.AddCurve("Temp Alarm set", PointList_A1_A2_A3_A4, lstColor[column - 2], SymbolType.Diamond);
                        item.Line.IsVisible = false;
                        item.Line.Width = 2;

                        lineItems.Add(item);
                        lstSeriesInfo.Add(new SeriesInfo().Name("Temp Alarm set").Color(lstColor[column - 2]));
                    }

                    if (PointList_A5_A6_A7_A8.Count > 0)
                    {
                        LineItem item = graphPane.AddCurve("RH Alarm Set", PointList_A5_A6_A7_A8, lstColor[column - 2], SymbolType.Diamond);
                        item.Line.IsVisible = false;
                        item.Line.Width = 2;

                        lineItems.Add(item);
                        lstSeriesInfo.Add(new SeriesInfo().Name("RH Alarm Set").Color(lstColor[column - 2]));
                    }

                    if (PointList_B5_B6_B7_B8.Count > 0)
                    {
                        LineItem item = graphPane.AddCurve("RH Alarm Reset", PointList_B5_B6_B7_B8, lstColor[6], SymbolType.Diamond);
                        item.Line.IsVisible = false;
                        item.Line.Width = 2;

                        lineItems.Add(item);
                        lstSeriesInfo.Add(new SeriesInfo().Name("RH Alarm Reset").Color(lstColor[6]));
                    }

                    if (PointList_B1_B2_B3_B4.Count > 0)
                    {
                        LineItem item = graphPane.AddCurve("Temp Alarm Reset", PointList_B1_B2_B3_B4, lstColor[6], SymbolType.Diamond);
                        item.Line.IsVisible = false;
                        item.Line.Width = 2;

                        lineItems.Add(item);
                        lstSeriesInfo.Add(new SeriesInfo().Name("Temp Alarm Reset").Color(lstColor[6]));
                    }

                    if (PointListOther.Count > 0)
                    {
                        LineItem item = graphPane.AddCurve("Manual Tag", PointListOther, lstColor[column - 2], SymbolType.Diamond);
                        item.Line.IsVisible = false;
                        item.Line.Width = 2;

                        lineItems.Add(item);
                        lstSeriesInfo.Add(new SeriesInfo().Name("Manual Tag").Color(lstColor[column - 2]));
                    }
                }
            }
            graphPane.GraphObjList.AddRange(lstMarkerLineObj.ToArray());
        }

        /// <summary>
        /// Column 0 holds an event code, column 1 the time, and columns 2 onward the channels, so
        /// the channel bit is column - 1 and the value sits in column + 1. The loop stops at Count
        /// - 1 to stay inside the table. Codes "A", "R", "E" and "P" feed four fixed-color curves;
        /// any other code adds no point but can still add a NaN line.
        /// </summary>
        private void makeMarker_E006_App()
        {
            for (int column = 1; column < markerDataTable.Columns.Count - 1; column++)
            {
                if (channelOnOff[column - 1])
                {

                    PointPairList alarmTriggerMarkerList = new PointPairList();
                    PointPairList alarmRestoreMarkerList = new PointPairList();
                    PointPairList sensorErrorMarkerList = new PointPairList();
                    PointPairList pauseMarkerList = new PointPairList();
                    for (int row = 0; row < markerDataTable.Rows.Count; row++)
                    {
                        if (GraphConstants.IsNumeric(markerDataTable.Rows[row][column + 1].ToString()))
                        {

#pragma warning disable
                            double time = new XDate(DateTime.ParseExact(markerDataTable.Rows[row][1].ToString(), dateTimeFormat, CultureInfo.InvariantCulture));
#pragma warning restore

                            double value = Double.Parse(markerDataTable.Rows[row][column + 1].ToString());

                            if (markerDataTable.Rows[row][0].ToString() == "A")
                            {
                                alarmTriggerMarkerList.Add(time, value);
                            }

                            if (markerDataTable.Rows[row][0].ToString() == "R")
                            {
                                alarmRestoreMarkerList.Add(time, value);
                            }
                            if (markerDataTable.Rows[row][0].ToString() == "E")
                            {
                                sensorErrorMarkerList.Add(time, value);
                            }
                            if (markerDataTable.Rows[row][0].ToString() == "P")
                            {
                                pauseMarkerList.Add(time, value);
                            }
                            if (double.IsNaN(value))
                            {
                                LineObj lineObj = new LineObj(Color.Red, time, 0.0, time, 1.0);
                                lineObj.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
                                lineObj.IsClippedToChartRect = true;
                                lineObj.Line.Style = DashStyle.Dash;
                                lineObj.Line.Width = 1;
                                lstMarkerLineObj.Add(lineObj);
                            }

                        }
                    }

                    // Names and colors are fixed, so with several channels the legend repeats each
                    // name once for every channel that has such events.
                    if (alarmTriggerMarkerList.Count > 0)
                    {
                        LineItem item = graphPane.AddCurve("Alarm Trigger", alarmTriggerMarkerList, Color.Red, SymbolType.Diamond);
                        item.Line.Width = 1.0F;
                        item.Line.IsVisible = false;
                        lineItems.Add(item);
                        lstSeriesInfo.Add(new SeriesInfo().Name("Alarm Trigger").Color(Color.Red));
                    }
                    if (alarmRestoreMarkerList.Count > 0)
                    {
                        LineItem item = graphPane.AddCurve("Alarm Restore", alarmRestoreMarkerList, Color.Green, SymbolType.Diamond);
                        item.Line.Width = 1.0F;
                        item.Line.IsVisible = false;
                        lineItems.Add(item);
                        lstSeriesInfo.Add(new SeriesInfo().Name("Alarm Restore").Color(Color.Green));
                    }
                    if (sensorErrorMarkerList.Count > 0)
                    {
                        LineItem item = graphPane.AddCurve("Sensor Connection Error", sensorErrorMarkerList, Color.Red, SymbolType.VDash);
                        item.Line.Width = 1.0F;
                        item.Line.IsVisible = false;
                        lineItems.Add(item);
                        lstSeriesInfo.Add(new SeriesInfo().Name("Sensor Connection Error").Color(Color.Red));
                    }
                    if (pauseMarkerList.Count > 0)
                    {
                        LineItem item = graphPane.AddCurve("Pause Data", pauseMarkerList, Color.Blue, SymbolType.Diamond);
                        item.Line.Width = 1.0F;
                        item.Line.IsVisible = false;
                        lineItems.Add(item);
                        lstSeriesInfo.Add(new SeriesInfo().Name("Pause Data").Color(Color.Blue));
                    }
                }
            }
            graphPane.GraphObjList.AddRange(lstMarkerLineObj.ToArray());
        }

        /// <summary>
        /// Places one text label per annotation row: column 0 is the time, column 1 the Y value,
        /// column 2 the text, and column 3 an appSettings key. When that key's value is "true", the
        /// label goes on the Y2 scale. A row that fails to parse is skipped on its own.
        /// </summary>
        private void makeAnnotation()
        {
            // The configuration is opened from the executing assembly's path, with only %20
            // unescaped. It is written out in full if the file is missing, then reopened through a
            // file map. If the first open fails, config stays null and every label goes on the
            // primary Y scale.
            Configuration config = null;
            try
            {
                config = ConfigurationManager.OpenExeConfiguration(new Uri(Assembly.GetExecutingAssembly().CodeBase).AbsolutePath.Replace("%20", " "));
                string configFile = config.FilePath;
                if (!File.Exists(configFile))
                {
                    config.SaveAs(configFile, ConfigurationSaveMode.Full);
                }
                ExeConfigurationFileMap configFileMap = new ExeConfigurationFileMap { ExeConfigFilename = configFile };
                config = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);
            }
            catch (Exception ex)
            {
            }

            for (int row = 0; row < annotationDataTable.Rows.Count; row++)
            {
                try
                {
#pragma warning disable
                    double time = new XDate(DateTime.ParseExact(annotationDataTable.Rows[row][0].ToString(), dateTimeFormat, CultureInfo.InvariantCulture));
#pragma warning restore
                    double value = Double.Parse(annotationDataTable.Rows[row][1].ToString());
                    string annotationText = annotationDataTable.Rows[row][2].ToString();
                    string yaxis = annotationDataTable.Rows[row][3].ToString();

                    CoordType coordtype = CoordType.AxisXYScale;
                    try
                    {
                        if (config != null)
                        {
                            if (config.AppSettings.Settings[yaxis] != null)
                            {
                                if (config.AppSettings.Settings[yaxis].Value == "true")
                                {
                                    coordtype = CoordType.AxisXY2Scale;
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                    }

                    // Anchored at its bottom-left corner on the point, so the text sits above and
                    // right of (time, value), with no fill or border.
                    TextObj textObj = new TextObj(trimText(annotationText), time, value, coordtype);
                    textObj.FontSpec.Angle = 0;
                    textObj.FontSpec.Size = 10;
                    textObj.FontSpec.FontColor = Color.Black;
                    textObj.FontSpec.StringAlignment = StringAlignment.Near;
                    textObj.Location.AlignH = AlignH.Left;
                    textObj.Location.AlignV = AlignV.Bottom;
                    textObj.FontSpec.Fill.IsVisible = false;
                    textObj.FontSpec.Border.IsVisible = false;
                    graphPane.GraphObjList.Add(textObj);
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Recomputes every axis from the current curves. With curves only on Y2, the primary axis
        /// copies the Y2 range so both sides match. With none on Y2, that axis is hidden, and with
        /// no curves at all neither Y axis is touched. AxisChange makes ZedGraph redo the layout
        /// from the new scales.
        /// </summary>
        private void setAllAxis()
        {
            checkAxis();
            setXAxis();

            if (YAxisOn)
            {
                setYAxis();
            }

            if (Y2AxisOn)
            {
                setY2Axis();
            }

            if (!YAxisOn && Y2AxisOn)
            {
                graphPane.YAxis.Scale.Min = minvalY2;
                graphPane.YAxis.Scale.Max = maxvalY2;
            }

            if (YAxisOn && !Y2AxisOn)
            {
                graphPane.Y2Axis.IsVisible = false;
            }

            grpahControl.AxisChange();
        }

        /// <summary>
        /// Sets YAxisOn and Y2AxisOn from the curves' IsY2Axis flags; both stay false when
        /// lineItems is empty.
        /// </summary>
        private void checkAxis()
        {
            Y2AxisOn = false;
            YAxisOn = false;

            foreach (LineItem lineItem in lineItems)
            {
                if (lineItem.IsY2Axis)
                {
                    Y2AxisOn = true;
                }
                else
                {
                    YAxisOn = true;
                }
            }
        }

        /// <summary>
        /// The title comes from column 0's caption, which resetAllAxis may replace. setMinMaxX runs
        /// before getDateUnit, because the unit is chosen from the new range.
        /// </summary>
        private void setXAxis()
        {
            graphPane.XAxis.Title.Text = dataDataTable.Columns[0].Caption;
            graphPane.XAxis.Title.FontSpec.Family = "Arial";
            graphPane.XAxis.Title.FontSpec.Size = 12F;
            graphPane.XAxis.Title.FontSpec.IsBold = true;
            setMinMaxX();
            graphPane.XAxis.Scale.FontSpec.Family = "Trebuchet MS";
            graphPane.XAxis.Scale.FontSpec.Size = 8.25F;
            graphPane.XAxis.Scale.FontSpec.IsBold = false;
            graphPane.XAxis.Scale.Min = minvalX;
            graphPane.XAxis.Scale.Max = maxvalX;
            graphPane.XAxis.Color = Color.Gray;
            graphPane.XAxis.IsVisible = true;
            graphPane.XAxis.Scale.FontSpec.Angle = 90.0F;
            // (*7.4 express)
            if (!IS7_4App)
            {
                // Date mode puts a major tick every 5 units and a minor tick every unit, with the
                // unit picked from the span. For example, a 3-day span gives Hour, so major ticks
                // fall every 5 hours and minor ticks every hour.
                graphPane.XAxis.Scale.MajorStep = 5.0;
                graphPane.XAxis.Scale.MinorStep = 1.0;
                graphPane.XAxis.Scale.MajorUnit = getDateUnit();
                graphPane.XAxis.Scale.MinorUnit = getDateUnit();
            }
            else
            {
                // In text mode the steps count row positions: a major tick every 25 rows and a
                // minor tick every 10.
                graphPane.XAxis.Scale.MajorStep = 25.0;
                graphPane.XAxis.Scale.MinorStep = 10.0;
            }
            graphPane.XAxis.MinorTic.IsOpposite = false;
            graphPane.XAxis.MajorTic.IsOpposite = false;
        }

        /// <summary>
        /// The title is blank here; resetAllAxis supplies the saved one.
        /// </summary>
        private void setYAxis()
        {
            graphPane.YAxis.Title.Text = "";
            graphPane.YAxis.Title.FontSpec.Family = "Arial";
            graphPane.YAxis.Title.FontSpec.Size = 8.25F;
            graphPane.YAxis.Title.FontSpec.IsBold = true;
            setMinMaxY();
            graphPane.YAxis.Scale.FontSpec.Family = "Trebuchet MS";
            graphPane.YAxis.Scale.FontSpec.Size = 8.25F;
            graphPane.YAxis.Scale.FontSpec.IsBold = false;
            graphPane.YAxis.Scale.Min = minvalY;
            graphPane.YAxis.Scale.Max = maxvalY;
            // Flat data gives a zero-width range, so it is widened by 1 on each side. For example,
            // if every value is 20, setMinMaxY returns 20..20 (5% of 0 is 0), and the axis shows
            // 19..21.
            if (graphPane.YAxis.Scale.Min >= graphPane.YAxis.Scale.Max)
            {
                graphPane.YAxis.Scale.Min -= 1.0;
                graphPane.YAxis.Scale.Max += 1.0;
            }
            graphPane.YAxis.Color = Color.Gray;
            graphPane.YAxis.IsVisible = true;
            graphPane.YAxis.MinorTic.IsOpposite = false;
            graphPane.YAxis.MajorTic.IsOpposite = false;
        }

        /// <summary>
        /// Unlike setYAxis there is no zero-width check; setMinMaxY2 pads by fixed amounts, so this
        /// range always has width.
        /// </summary>
        private void setY2Axis()
        {
            graphPane.Y2Axis.Title.Text = "Y2 - Axis";
            graphPane.Y2Axis.Title.FontSpec.Family = "Arial";
            graphPane.Y2Axis.Title.FontSpec.Size = 8.25F;
            graphPane.Y2Axis.Title.FontSpec.IsBold = true;
            setMinMaxY2();
            graphPane.Y2Axis.Scale.FontSpec.Family = "Trebuchet MS";
            graphPane.Y2Axis.Scale.FontSpec.Size = 8.25F;
            graphPane.Y2Axis.Scale.FontSpec.IsBold = false;
            graphPane.Y2Axis.Scale.Min = minvalY2;
            graphPane.Y2Axis.Scale.Max = maxvalY2;
            graphPane.Y2Axis.Color = Color.Gray;
            graphPane.Y2Axis.IsVisible = true;
            graphPane.Y2Axis.MinorTic.IsOpposite = false;
            graphPane.Y2Axis.MajorTic.IsOpposite = false;
        }

        /// <summary>
        /// Pads each X end by the gap to its nearest distinct neighbour. For example, X values 100,
        /// 101 and 103 give 100 - 1 = 99 and 103 + 2 = 105. A single value 100 uses a gap of 1 and
        /// gives 99..101, which in date mode is one day on each side. With no points, Min returns
        /// null and the range becomes double.MinValue..double.MaxValue.
        /// </summary>
        private void setMinMaxX()
        {
            // Every curve's points must be a PointPairList, as the ones made in this class are;
            // for any other list type the as-cast gives null and Select throws.
            var allXValues = lineItems.SelectMany(li => (li.Points as ZedGraph.PointPairList).Select(pp => (double?)pp.X)).Distinct();
            minvalX = allXValues.Min() ?? double.MinValue;
            double xMin = allXValues.OrderBy(z => z).Skip(1).FirstOrDefault() ?? minvalX + 1.0;
            minvalX = minvalX - (xMin - minvalX);
            maxvalX = allXValues.Max() ?? double.MaxValue;
            double xMax = allXValues.OrderByDescending(z => z).Skip(1).FirstOrDefault() ?? maxvalX - 1.0;
            maxvalX = maxvalX + (maxvalX - xMax);
            orgMinX = minvalX;
            orgMaxX = maxvalX;
        }

        /// <summary>
        /// Computes the range over primary-axis curves and widens it by the alarm limits when
        /// alarmOn is set. It then pads 5% of the span below, and 5% above, or 15% above when
        /// annotation rows exist to leave room for their text. For example, data from 10 to 30
        /// gives 9..31, or 9..33 with annotations.
        /// </summary>
        private void setMinMaxY()
        {
            minvalY = getMinimumValueY();
            maxvalY = getMaximumValueY();
            if (alarmOn)
            {
                minvalY = minvalY < getAlarmMinimumValueY() ? minvalY : getAlarmMinimumValueY();
                maxvalY = maxvalY > getAlarmMaximumValueY() ? maxvalY : getAlarmMaximumValueY();
            }
            orgMinY = minvalY - ((maxvalY - minvalY) * 5) / 100;
            if (annotationDataTable != null && annotationDataTable.Rows.Count > 0)
            {
                orgMaxY = maxvalY + ((maxvalY - minvalY) * 15) / 100;
            }
            else
            {
                orgMaxY = maxvalY + ((maxvalY - minvalY) * 5) / 100;
            }
            // With no curve on this axis, min stays double.MaxValue and max stays double.MinValue.
            // The span then overflows to minus infinity and both padded ends become infinite, so
            // the alarm limits are used instead; that case needs alarmDataTable.
            if (double.IsInfinity(orgMinY))
            {
                orgMinY = getAlarmMinimumValueY();
            }
            if (double.IsInfinity(orgMaxY))
            {
                orgMaxY = getAlarmMaximumValueY();
            }
            minvalY = orgMinY;
            maxvalY = orgMaxY;
        }

        /// <summary>
        /// Computes the range over Y2 curves, widened by the same alarm limits as the primary axis,
        /// then padded by fixed amounts. It subtracts 5 below; above it adds 5, or 10% of the
        /// already lowered span when annotation rows exist. For example, data from 10 to 30 gives
        /// 5..35, or 5..32.5 with annotations.
        /// </summary>
        private void setMinMaxY2()
        {
            minvalY2 = getMinimumValueY2();
            maxvalY2 = getMaximumValueY2();
            if (alarmOn)
            {
                minvalY2 = minvalY2 < getAlarmMinimumValueY() ? minvalY2 : getAlarmMinimumValueY();
                maxvalY2 = maxvalY2 > getAlarmMaximumValueY() ? maxvalY2 : getAlarmMaximumValueY();
            }
            minvalY2 = minvalY2 - 5.0;
            if (annotationDataTable != null && annotationDataTable.Rows.Count > 0)
            {
                maxvalY2 = maxvalY2 + ((maxvalY2 - minvalY2) * 10) / 100;
            }
            else
            {
                maxvalY2 = maxvalY2 + 5.0;
            }
            orgMinY2 = minvalY2;
            orgMaxY2 = maxvalY2;
        }

        /// <summary>
        /// Smallest Y over all primary-axis curves, found through ZedGraph's GetRange. It returns
        /// double.MaxValue when no curve is on this axis, which setMinMaxY detects.
        /// </summary>
        private double getMinimumValueY()
        {
            double minvalY = double.MaxValue;
            foreach (LineItem lineItem in lineItems)
            {
                if (lineItem.IsY2Axis == false)
                {
                    double xMin, xMax, yMin, yMax;
                    lineItem.GetRange(out xMin, out xMax, out yMin, out yMax
                                           , false, true, graphPane);

                    if (yMin < minvalY)
                    {
                        minvalY = yMin;
                    }
                }
            }
            return minvalY;
        }

        /// <summary>
        /// Largest Y over primary-axis curves, or double.MinValue when there are none.
        /// </summary>
        private double getMaximumValueY()
        {
            double maxvalY = double.MinValue;
            foreach (LineItem lineItem in lineItems)
            {
                if (lineItem.IsY2Axis == false)
                {
                    double xMin, xMax, yMin, yMax;
                    lineItem.GetRange(out xMin, out xMax, out yMin, out yMax
                                           , false, true, graphPane);

                    if (yMax > maxvalY)
                    {
                        maxvalY = yMax;
                    }
                }
            }
            return maxvalY;
        }

        /// <summary>
        /// Smallest Y on the Y2 axis, or double.MaxValue when no curve is there. setMinMaxY2 has no
        /// fallback for that case; it is called only when Y2AxisOn is set.
        /// </summary>
        private double getMinimumValueY2()
        {
            double minvalY2 = double.MaxValue;
            foreach (LineItem lineItem in lineItems)
            {
                if (lineItem.IsY2Axis == true)
                {
                    double xMin, xMax, yMin, yMax;
                    lineItem.GetRange(out xMin, out xMax, out yMin, out yMax
                                           , false, true, graphPane);

                    if (yMin < minvalY2)
                    {
                        minvalY2 = yMin;
                    }
                }
            }
            return minvalY2;
        }

        /// <summary>
        /// Largest Y on the Y2 axis, or double.MinValue when there is none; unlike the other three,
        /// this one is public.
        /// </summary>
        public double getMaximumValueY2()
        {
            double maxvalY2 = double.MinValue;
            foreach (LineItem lineItem in lineItems)
            {
                if (lineItem.IsY2Axis == true)
                {
                    double xMin, xMax, yMin, yMax;
                    lineItem.GetRange(out xMin, out xMax, out yMin, out yMax
                                           , false, true, graphPane);

                    if (yMax > maxvalY2)
                    {
                        maxvalY2 = yMax;
                    }
                }
            }
            return maxvalY2;
        }

        /// <summary>
        /// Lowest alarm limit over every alarm column, not only the shown channel, so the range
        /// covers all channels' limits. An empty table returns double.MaxValue. For example,
        /// columns (2, 8) and (0, 5) give 0.
        /// </summary>
        private double getAlarmMinimumValueY()
        {
            double alarmminvalY = double.MaxValue;
            // The limits are rows 0 and 1, as setAlarmOn reads them; the report engine's later
            // rows hold the channel type and precision. A cell that cannot be converted throws.
            for (int column = 0; column < alarmDataTable.Columns.Count; column++)
            {
                for (int row = 0; row < Math.Min(2, alarmDataTable.Rows.Count); row++)
                {
                    double alarm = Convert.ToDouble(alarmDataTable.Rows[row][column]);
                    if (alarm < alarmminvalY)
                    {
                        alarmminvalY = alarm;
                    }
                }
            }
            return alarmminvalY;
        }

        /// <summary>
        /// Highest limit over the same cells: columns (2, 8) and (0, 5) give 8, and an empty table
        /// gives double.MinValue.
        /// </summary>
        private double getAlarmMaximumValueY()
        {
            double alarmmaxvalY = double.MinValue;
            for (int column = 0; column < alarmDataTable.Columns.Count; column++)
            {
                for (int row = 0; row < Math.Min(2, alarmDataTable.Rows.Count); row++)
                {
                    double alarm = Convert.ToDouble(alarmDataTable.Rows[row][column]);
                    if (alarm > alarmmaxvalY)
                    {
                        alarmmaxvalY = alarm;
                    }
                }
            }
            return alarmmaxvalY;
        }

        /// <summary>
        /// Keeps the middle half of the current X scale by cutting a quarter off each end, so
        /// 0..100 becomes 25..75. It calls neither AxisChange nor Invalidate.
        /// </summary>
        public void xAxisZoomIn()
        {
            double minX = graphPane.XAxis.Scale.Min;
            double maxX = graphPane.XAxis.Scale.Max;
            double inc = (maxX - minX) * 25 / 100;
            double newminX = minX + inc;
            double newmaxX = maxX - inc;
            minvalX = newminX;
            maxvalX = newmaxX;
            graphPane.XAxis.Scale.Min = minvalX;
            graphPane.XAxis.Scale.Max = maxvalX;
        }

        /// <summary>
        /// Applies the same middle-half zoom to Y, and to Y2 when it holds curves; 0..10 becomes
        /// 2.5..7.5.
        /// </summary>
        public void yAxisZoomIn()
        {
            double newminY;
            double newmaxY;
            double newminY2;
            double newmaxY2;

            double minY = graphPane.YAxis.Scale.Min;
            double maxY = graphPane.YAxis.Scale.Max;
            double incY = (maxY - minY) * 25 / 100;
            newminY = minY + incY;
            newmaxY = maxY - incY;
            // "{0:F}" rounds to two decimals, and Parse reads the result back with the same
            // culture, so 2.456 becomes 2.46.
            minvalY = double.Parse(string.Format("{0:F}", newminY));
            maxvalY = double.Parse(string.Format("{0:F}", newmaxY));
            graphPane.YAxis.Scale.Min = minvalY;
            graphPane.YAxis.Scale.Max = maxvalY;

            if (Y2AxisOn)
            {
                double minY2 = graphPane.Y2Axis.Scale.Min;
                double maxY2 = graphPane.Y2Axis.Scale.Max;
                double incY2 = (maxY2 - minY2) * 25 / 100;
                newminY2 = minY2 + incY2;
                newmaxY2 = maxY2 - incY2;
                minvalY2 = double.Parse(string.Format("{0:F}", newminY2));
                maxvalY2 = double.Parse(string.Format("{0:F}", newmaxY2));
                graphPane.Y2Axis.Scale.Min = minvalY2;
                graphPane.Y2Axis.Scale.Max = maxvalY2;
            }
        }

        /// <summary>
        /// Recomputes the unzoomed X range from the curves, so points appended by updateDataTable
        /// are included.
        /// </summary>
        public void xAxisZoomOut()
        {
            setMinMaxX();
            graphPane.XAxis.Scale.Min = orgMinX;
            graphPane.XAxis.Scale.Max = orgMaxX;
        }

        /// <summary>
        /// Recomputes the padded ranges, so they reflect alarmOn and the annotation rows as they
        /// are now.
        /// </summary>
        public void yAxisZoomOut()
        {
            setMinMaxY();
            graphPane.YAxis.Scale.Min = minvalY;
            graphPane.YAxis.Scale.Max = maxvalY;

            if (Y2AxisOn)
            {
                setMinMaxY2();
                graphPane.Y2Axis.Scale.Min = minvalY2;
                graphPane.Y2Axis.Scale.Max = maxvalY2;
            }
        }

        /// <summary>
        /// Opens the TransferAxis dialog on a copy of the curve array. Unless it is cancelled,
        /// lineItems is replaced by the dialog's curves and every axis is recomputed, so curves
        /// moved to the other Y axis get new ranges.
        /// </summary>
        public void transferAxis()
        {
            TransferAxis transferAxis = new TransferAxis(lineItems.ToArray());
            transferAxis.ShowDialog();
            if (!transferAxis.isActionCanceled())
            {
                this.lineItems = transferAxis.getLineItems().ToList();
                setAllAxis();
            }
        }

        /// <summary>
        /// Returns a new array, but the curves in it are the live ones on the pane.
        /// </summary>
        public LineItem[] getLineItems()
        {
            return lineItems.ToArray();
        }

        /// <summary>
        /// Clearing the object list removes any earlier alarm overlay and the annotations, and only
        /// the marker lines are put back. alarmOn is set before setAllAxis, so the Y ranges include
        /// every alarm limit and the band fits inside the plot.
        /// </summary>
        public void setAlarmOn(int iColNo)
        {
            // Alarm column n belongs to data column n + 1, because data column 0 is the time
            // stamp. Row 0 of the alarm column holds the low limit and row 1 the high limit.
            iColNo = iColNo + 1;
            double lowLimit = Double.Parse(alarmDataTable.Rows[0][iColNo - 1].ToString());
            double highLimit = Double.Parse(alarmDataTable.Rows[1][iColNo - 1].ToString());
            graphPane.GraphObjList.Clear();
            graphPane.GraphObjList.AddRange(lstMarkerLineObj.ToArray());

            alarmOn = true;
            setAllAxis();
            // Matches by substring, taking the first curve in the pane whose label contains the
            // caption; a caption "T1" also matches a label "T10". With no match, the band goes on
            // the primary Y scale and the caption is used as the name.
            CurveItem curveItem = graphPane.CurveList.FirstOrDefault(ci => ci.Label.Text.Contains(dataDataTable.Columns[iColNo].Caption));
            bool isY2Axis = curveItem?.IsY2Axis ?? false;
            string curveItemName;

            if (!string.IsNullOrWhiteSpace(curveItem?.Label?.Text))
            {
                curveItemName = (curveItem?.Label?.Text);
            }
            else
            {
                curveItemName = dataDataTable.Columns[iColNo].Caption;
            }

            // The band spans the full chart width in chart-fraction X (0 to 1). Its Y position and
            // height are in the scale units of the matched curve's axis. It is drawn behind the
            // curves, because its fill is opaque.
            BoxObj alarmRegion = new BoxObj(0, highLimit, 1, highLimit - lowLimit, Color.Empty
                                                     , Color.FromArgb(150, Color.LightBlue));
            // The Fill set here replaces the light blue fill given to the constructor with a gray
            // gradient at 45 degrees. For example, low 2 and high 8 give a box whose top is at 8
            // and whose height is 6, covering 2..8.
            alarmRegion.Fill = new Fill(Color.FromArgb(180, 180, 180)
                                       , Color.FromArgb(137, 137, 137), 45.0F);
            alarmRegion.ZOrder = ZOrder.E_BehindCurves;
            alarmRegion.IsClippedToChartRect = true;
            if (isY2Axis)
            {
                alarmRegion.Location.CoordinateFrame = CoordType.XChartFractionY2Scale;
            }
            else
            {
                alarmRegion.Location.CoordinateFrame = CoordType.XChartFractionYScale;
            }
            graphPane.GraphObjList.Add(alarmRegion);

            // (*E051)
            TextObj text0;
            // Once the frame is switched below, the X argument is a chart fraction. With the curve
            // on Y2, 1 is the right edge with right alignment; otherwise 0 is the left edge with
            // left alignment. With low 2 and high 8, the text reads "Temperature : 2.0 to 8.0".
            if (isY2Axis)
            {
                text0 = new TextObj("Temperature : " + lowLimit.ToString("0.0") + " to " + highLimit.ToString("0.0"), 1, highLimit, CoordType.AxisXY2Scale, AlignH.Right, AlignV.Top);
            }
            else
            {
                text0 = new TextObj("Temperature : " + lowLimit.ToString("0.0") + " to " + highLimit.ToString("0.0"), 0, highLimit, CoordType.AxisXYScale, AlignH.Left, AlignV.Top);
            }
            text0.FontSpec.Fill.IsVisible = false;
            text0.FontSpec.Border.IsVisible = false;
            text0.FontSpec.Size = 8;
            text0.FontSpec.IsBold = false;
            text0.FontSpec.IsItalic = true;
            if (isY2Axis)
            {
                text0.Location.CoordinateFrame = CoordType.XChartFractionY2Scale;
            }
            else
            {
                text0.Location.CoordinateFrame = CoordType.XChartFractionYScale;
            }
            text0.IsClippedToChartRect = true;
            graphPane.GraphObjList.Add(text0);

            // The series name is placed just above the high limit, and the range text just below
            // it.
            TextObj text1;
            if (isY2Axis)
            {
                text1 = new TextObj(curveItemName, 1, highLimit, CoordType.AxisXY2Scale, AlignH.Right, AlignV.Bottom);
            }
            else
            {
                text1 = new TextObj(curveItemName, 0, highLimit, CoordType.AxisXYScale, AlignH.Left, AlignV.Bottom);
            }
            text1.FontSpec.Fill.IsVisible = false;
            text1.FontSpec.Border.IsVisible = false;
            text1.FontSpec.Size = 8;
            text1.FontSpec.IsBold = false;
            text1.FontSpec.IsItalic = true;
            if (isY2Axis)
            {
                text1.Location.CoordinateFrame = CoordType.XChartFractionY2Scale;
            }
            else
            {
                text1.Location.CoordinateFrame = CoordType.XChartFractionYScale;
            }
            text1.IsClippedToChartRect = true;
            graphPane.GraphObjList.Add(text1);
        }

        /// <summary>
        /// Draws horizontal limit lines for up to eight values. Rows 0–3 of alarm column iColNo
        /// give A1–A4, and, when the table has more than one column, rows 0–3 of the next column
        /// give A5–A8. Each column used needs at least four rows, and equal values share one label.
        /// </summary>
        public void setAlarmOn_E051(int iColNo)
        {
            Dictionary<string, double> dictionary = new Dictionary<string, double>();

            iColNo = iColNo + 1;
            //A1
            double A1 = Double.Parse(alarmDataTable.Rows[0][iColNo - 1].ToString());
            //A2
            double A2 = Double.Parse(alarmDataTable.Rows[1][iColNo - 1].ToString());
            //A3
            double A3 = Double.Parse(alarmDataTable.Rows[2][iColNo - 1].ToString());
            //A4
            double A4 = Double.Parse(alarmDataTable.Rows[3][iColNo - 1].ToString());

            dictionary.Add("A1", A1);
            dictionary.Add("A2", A2);
            dictionary.Add("A3", A3);
            dictionary.Add("A4", A4);
            //A5
            if (alarmDataTable.Columns.Count > 1)
            {
                // iColNo moves on to the second alarm column, so with an argument of 0 the curve
                // lookup below uses data column 2 instead of 1.
                iColNo = iColNo + 1;

                double A5 = Double.Parse(alarmDataTable.Rows[0][iColNo - 1].ToString());
                //A6
                double A6 = Double.Parse(alarmDataTable.Rows[1][iColNo - 1].ToString());
                //A7
                double A7 = Double.Parse(alarmDataTable.Rows[2][iColNo - 1].ToString());
                //A8
                double A8 = Double.Parse(alarmDataTable.Rows[3][iColNo - 1].ToString());


                dictionary.Add("A5", A5);
                dictionary.Add("A6", A6);
                dictionary.Add("A7", A7);
                dictionary.Add("A8", A8);
            }

            // This is the same reset as in setAlarmOn: earlier overlays and annotations go, marker
            // lines come back, and the ranges are recomputed with the limits before the lines are
            // placed.
            graphPane.GraphObjList.Clear();
            graphPane.GraphObjList.AddRange(lstMarkerLineObj.ToArray());

            alarmOn = true;
            setAllAxis();
            var curveItem = graphPane.CurveList.FirstOrDefault(ci => ci.Label.Text.Contains(dataDataTable.Columns[iColNo].Caption));
            bool isY2Axis = (curveItem == null ? false : curveItem.IsY2Axis);
            string curveItemName;
            if (!String.IsNullOrWhiteSpace(curveItem?.Label?.Text))
            {
                curveItemName = (curveItem?.Label?.Text);
            }
            else
            {
                curveItemName = dataDataTable.Columns[iColNo].Caption;
            }

            for (int i = 0; i < dictionary.Count; i++)
            {
                var item = dictionary.ElementAt(i);
                double y = item.Value;
                // Each line spans the X scale as set by setAllAxis just above; entries past the
                // fourth are dashed.
                LineObj lineObj = new LineObj(Color.Gray, graphPane.XAxis.Scale.Min, y, graphPane.XAxis.Scale.Max, y);
                if (i > 3)
                {
                    lineObj.Line.Style = DashStyle.Dash;
                }
                lineObj.IsClippedToChartRect = true;
                graphPane.GraphObjList.Add(lineObj);
            }

            // Groups tag names by limit value, so equal limits share one label. For example, A1 =
            // 5 and A3 = 5 give "A1,A3 : 5.0" at Y 5.
            var groupTags = dictionary.ToLookup(x => x.Value, x => x.Key);
            foreach (var tage in groupTags)
            {
                string alarmText = "";
                int tageNo = 0;
                foreach (var item in tage)
                {
                    if (tageNo == 0)
                    {
                        alarmText = item;
                    }
                    else
                    {
                        alarmText = alarmText + "," + item;
                    }

                    tageNo++;
                }

                // Placed at chart fraction 1 with right and top alignment, so each label sits at
                // the right edge just below its line. It uses the Y2 scale when the matched curve
                // is on Y2.
                TextObj alarmTextLable = new TextObj(alarmText + " : " + tage.Key.ToString("0.0"), 1, tage.Key, CoordType.AxisXY2Scale, AlignH.Right, AlignV.Top);
                alarmTextLable.FontSpec.Fill.IsVisible = false;
                alarmTextLable.FontSpec.Border.IsVisible = false;
                alarmTextLable.FontSpec.Size = 8;
                alarmTextLable.FontSpec.IsBold = false;
                alarmTextLable.FontSpec.IsItalic = true;
                if (isY2Axis)
                {
                    alarmTextLable.Location.CoordinateFrame = CoordType.XChartFractionY2Scale;
                }
                else
                {
                    alarmTextLable.Location.CoordinateFrame = CoordType.XChartFractionYScale;
                }
                alarmTextLable.IsClippedToChartRect = true;
                graphPane.GraphObjList.Add(alarmTextLable);
            }
        }

        /// <summary>
        /// Reads max, min and val from rows 0, 1 and 2 of alarm column iColNo, then draws two
        /// stacked gray gradient bands and three red lines. For example, 30, 20 and 10 give one
        /// band from 30 down to 20, one from 20 down to 10, and lines at all three values.
        /// </summary>
        public void setAlarmOn7_4(int iColNo)
        {
            iColNo = iColNo + 1;
            double max = Double.Parse(alarmDataTable.Rows[0][iColNo - 1].ToString());
            double min = Double.Parse(alarmDataTable.Rows[1][iColNo - 1].ToString());
            double val = Double.Parse(alarmDataTable.Rows[2][iColNo - 1].ToString());
            graphPane.GraphObjList.Clear();
            graphPane.GraphObjList.AddRange(lstMarkerLineObj.ToArray());

            alarmOn = true;
            setAllAxis();
            var curveItem = graphPane.CurveList.FirstOrDefault(ci => ci.Label.Text.Contains(dataDataTable.Columns[iColNo].Caption));
            bool isY2Axis = (curveItem == null ? false : curveItem.IsY2Axis);
            string curveItemName;
            if (!String.IsNullOrWhiteSpace(curveItem?.Label?.Text))
            {
                curveItemName = (curveItem?.Label?.Text);
            }
            else
            {
                curveItemName = dataDataTable.Columns[iColNo].Caption;
            }

            BoxObj alarmRegion = new BoxObj(0, min, 1, min - val, Color.Empty
                                                     , Color.FromArgb(150, Color.LightBlue));
            alarmRegion.Fill = new Fill(Color.FromArgb(180, 180, 180)
                                       , Color.FromArgb(137, 137, 137), 45.0F);
            alarmRegion.ZOrder = ZOrder.D_BehindAxis;
            alarmRegion.IsClippedToChartRect = true;

            if (isY2Axis)
            {
                alarmRegion.Location.CoordinateFrame = CoordType.XChartFractionY2Scale;
            }
            else
            {
                alarmRegion.Location.CoordinateFrame = CoordType.XChartFractionYScale;
            }

            graphPane.GraphObjList.Add(alarmRegion);

            alarmRegion = new BoxObj(0, max, 1, max - min, Color.Empty
                                                              , Color.FromArgb(150, Color.LimeGreen));
            alarmRegion.Fill = new Fill(Color.FromArgb(180, 180, 180)
                                       , Color.FromArgb(137, 137, 137), 45.0F);
            alarmRegion.ZOrder = ZOrder.D_BehindAxis;
            alarmRegion.IsClippedToChartRect = true;
            if (isY2Axis)
            {
                alarmRegion.Location.CoordinateFrame = CoordType.XChartFractionY2Scale;
            }
            else
            {
                alarmRegion.Location.CoordinateFrame = CoordType.XChartFractionYScale;
            }
            graphPane.GraphObjList.Add(alarmRegion);

            double alarmY = max;
            // The red lines span the current X scale; unlike setAlarmOn, this overlay adds no text
            // labels.
            LineObj alarmLine = new LineObj(Color.Red, graphPane.XAxis.Scale.Min, alarmY, graphPane.XAxis.Scale.Max, alarmY);
            alarmLine.IsClippedToChartRect = true;
            graphPane.GraphObjList.Add(alarmLine);

            alarmY = min;
            alarmLine = new LineObj(Color.Red, graphPane.XAxis.Scale.Min, alarmY, graphPane.XAxis.Scale.Max, alarmY);
            alarmLine.IsClippedToChartRect = true;
            graphPane.GraphObjList.Add(alarmLine);

            alarmY = val;
            alarmLine = new LineObj(Color.Red, graphPane.XAxis.Scale.Min, alarmY, graphPane.XAxis.Scale.Max, alarmY);
            alarmLine.IsClippedToChartRect = true;
            graphPane.GraphObjList.Add(alarmLine);

        }

        /// <summary>
        /// Removes every alarm overlay, and the annotations with it, keeping only the marker lines.
        /// The ranges are recomputed without alarm limits, and the annotations are not drawn again.
        /// </summary>
        public void setAlarmOff()
        {
            graphPane.GraphObjList.Clear();
            graphPane.GraphObjList.AddRange(lstMarkerLineObj.ToArray());
            alarmOn = false;
            setAllAxis();
        }

        /// <summary>
        /// Shows the channel dialog with the current flags. The flags returned are the current
        /// ones, whether or not the dialog was cancelled.
        /// </summary>
        public BitArray selectChannels()
        {
            SelectChannels selectChannels = new SelectChannels(dataDataTable);
            selectChannels.ChannelOnOff = channelOnOff;
            selectChannels.ShowDialog();
            if (!selectChannels.isActionCanceled())
            {
                channelOnOff = selectChannels.ChannelOnOff;
                // All curves are removed and rebuilt from the data table with the new channel flags.
                // Markers are then rebuilt through makeMarker_E051, makeMarker_E006_App or makeMarker.
                graphPane.CurveList.Clear();
                // Only marker lines are taken out of the object list, so annotations and any alarm
                // overlay stay.
                foreach (LineObj markerLine in lstMarkerLineObj)
                {
                    graphPane.GraphObjList.Remove(markerLine);
                }
                lstMarkerLineObj.Clear();
                lineItems.Clear();
                lstSeriesInfo.Clear();
                // Ranges are set before the markers are rebuilt, so here marker points do not
                // widen them, unlike in the constructor. resetAllAxis is not run again, so the
                // titles go back to those set by setXAxis, setYAxis and setY2Axis.
                makeSeries();
                setSeriesOnY2Axis();
                setAllAxis();
                try
                {
                    if (markerDataTable != null)
                    {
                        if (IS_E051_App)
                        {
                            makeMarker_E051();
                        }
                        else if (IS_E006_App)
                        {
                            makeMarker_E006_App();
                        }
                        else
                        {
                            makeMarker();
                        }
                    }
                }
                catch (Exception ex1)
                {
                }
            }
            return channelOnOff;
        }

        /// <summary>
        /// Appends new rows to the existing curves without rebuilding them. For each enabled
        /// channel, rows from the curve's current point count to the table's last row are added.
        /// For example, a curve with 10 points and a 13-row table gets rows 10, 11 and 12. Earlier
        /// rows are taken as unchanged, and marker curves are left alone.
        /// </summary>
        public void updateDataTable(DataTable dataTable)
        {
            this.dataDataTable = dataTable;
            for (int col = 1; col < dataDataTable.Columns.Count; col++)
            {
                if (channelOnOff[col - 1])
                {
                    // Uses the same substring caption match as the alarm methods; a channel with
                    // no matching curve is skipped.
                    LineItem curveItem = graphPane.CurveList.FirstOrDefault(ci => ci.Label.Text.Contains(dataDataTable.Columns[col].Caption)) as LineItem;
                    if (curveItem != null)
                    {
                        IPointListEdit pointListEdit = curveItem.Points as IPointListEdit;
                        if (pointListEdit.Count < dataDataTable.Rows.Count)
                        {
                            for (int row = pointListEdit.Count; row < dataDataTable.Rows.Count; row++)
                            {
                                // Unlike makeSeries, the cells are cast directly, so column 0 must
                                // hold DateTime values and the channels double values; string
                                // cells throw InvalidCastException.
                                double time = new XDate((DateTime)dataDataTable.Rows[row][0]);
                                double value = (double)dataDataTable.Rows[row][col];
                                pointListEdit.Add(time, value);
                            }
                        }
                    }
                }
            }
            // Recomputes every axis so the new points fall inside the range, and Invalidate
            // repaints the control.
            setAllAxis();
            this.grpahControl.Invalidate();
        }

        /// <summary>
        /// Picks the tick unit from the current X span: Year above 3650 days, Month above 300 days,
        /// Day above 10 days, Hour above 10 hours, Minute above 10 minutes, and Second otherwise.
        /// For example, a 2-hour span is 120 minutes, so the unit is Minute.
        /// </summary>
        private DateUnit getDateUnit()
        {
            DateTime iniDate = ZedGraph.XDate.XLDateToDateTime(minvalX);
            DateTime maxDate = ZedGraph.XDate.XLDateToDateTime(maxvalX);
            TimeSpan timeSpan = maxDate.Subtract(iniDate);

            if (timeSpan.TotalDays > 365 * 10)
                return ZedGraph.DateUnit.Year;
            if (timeSpan.TotalDays > 10 * 30)
                return ZedGraph.DateUnit.Month;
            if (timeSpan.TotalDays > 10)
                return ZedGraph.DateUnit.Day;
            if (timeSpan.TotalHours > 10)
                return ZedGraph.DateUnit.Hour;
            if (timeSpan.TotalMinutes > 10)
                return ZedGraph.DateUnit.Minute;
            return ZedGraph.DateUnit.Second;
        }

        /// <summary>
        /// Returns the live list, not a copy, so selectChannels later clears the same list the
        /// caller holds.
        /// </summary>
        public List<SeriesInfo> getSeriesInfo()
        {
            return lstSeriesInfo;
        }

        /// <summary>
        /// Removes blank lines by splitting the text on every \r and \n, dropping empty pieces and
        /// joining the rest with \r\n. For example, "a\r\nb" splits to "a", "", "b" and returns
        /// "a\r\nb". A piece followed only by empty pieces still gets a separator, so "a\r\n"
        /// returns "a\r\n". A null value throws.
        /// </summary>
        public string trimText(string value)
        {
            string retVal = "";
            char[] data = { '\r', '\n' };
            string[] strTemp = value.Split(data);

            for (int i = 1; i <= strTemp.Length; i++)
            {
                if (strTemp[i - 1] != "")
                {
                    retVal += strTemp[i - 1];
                    if (i < strTemp.Length)
                    {
                        retVal += "\r\n";
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Puts each data curve on the Y or Y2 axis from an appSettings key named after its series.
        /// When IsMultipleYAxis is "true", it returns early and leaves placement to
        /// setSeriesOnMulipleYAxis. Missing keys are written with "false" and saved at once, and
        /// any error is swallowed, leaving curves where they were.
        /// </summary>
        private void setSeriesOnY2Axis()
        {
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(new Uri(Assembly.GetExecutingAssembly().CodeBase).AbsolutePath.Replace("%20", " "));
                string configFile = config.FilePath;
                if (!File.Exists(configFile))
                {
                    config.SaveAs(configFile, ConfigurationSaveMode.Full);
                }
                ExeConfigurationFileMap configFileMap = new ExeConfigurationFileMap { ExeConfigFilename = configFile };
                config = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);

                string isMultipleYAxis = "false";
                if (config.AppSettings.Settings["IsMultipleYAxis"] == null)
                {
                    config.AppSettings.Settings.Add("IsMultipleYAxis", "false");
                    config.Save(ConfigurationSaveMode.Full);
                }
                else
                {
                    isMultipleYAxis = Convert.ToString(config.AppSettings.Settings["IsMultipleYAxis"].Value);
                }
                if (isMultipleYAxis == "true")
                    return;

                // lstSeriesInfo is indexed by lineItems position, so both lists must stay in step.
                // In the constructor this runs before markers exist, so only data series get keys.
                for (int i = 0; i < lineItems.Count; i++)
                {
                    try
                    {
                        string lCurcName = lstSeriesInfo[i].Name();
                        // A newly written key leaves the curve on its current axis; only an
                        // existing key sets IsY2Axis.
                        if (config.AppSettings.Settings[lCurcName] == null)
                        {
                            config.AppSettings.Settings.Add(lCurcName, "false");
                            config.Save(ConfigurationSaveMode.Full);
                        }
                        else
                        {
                            if (config.AppSettings.Settings[lCurcName].Value == "true")
                            {
                                lineItems[i].IsY2Axis = true;
                            }
                            else
                            {
                                lineItems[i].IsY2Axis = false;
                            }
                        }
                        lstSeriesInfo[i].IsOnY2Axis(lineItems[i].IsY2Axis);
                    }
                    catch (Exception ex)
                    {
                    }
                }

                try
                {
                    // The YAxisMin and YAxisMax keys are applied to the Y2 scale here. When Y2
                    // holds curves, setAllAxis later replaces them with computed values.
                    if (config.AppSettings.Settings["YAxisMin"] == null)
                    {
                        config.AppSettings.Settings.Add("YAxisMin", Convert.ToString(graphPane.Y2Axis.Scale.Min));
                        config.Save(ConfigurationSaveMode.Full);
                    }
                    else
                    {
                        var lYAxisMin = Convert.ToDouble(config.AppSettings.Settings["YAxisMin"].Value);
                        graphPane.Y2Axis.Scale.Min = lYAxisMin;
                    }
                }
                catch (Exception ex)
                {
                }

                try
                {
                    if (config.AppSettings.Settings["YAxisMax"] == null)
                    {
                        config.AppSettings.Settings.Add("YAxisMax", Convert.ToString(graphPane.Y2Axis.Scale.Max));
                        config.Save(ConfigurationSaveMode.Full);
                    }
                    else
                    {
                        var lYAxisMax = Convert.ToDouble(config.AppSettings.Settings["YAxisMax"].Value);
                        graphPane.Y2Axis.Scale.Max = lYAxisMax;
                    }
                }
                catch (Exception ex)
                {
                }
            }
            catch (Exception ex)
            {
            }



        }

        /// <summary>
        /// Applies saved chart settings from appSettings, each in its own try, so one bad value
        /// skips only that setting. For most keys, a missing key is written with a default and
        /// saved without being applied, while an existing key is applied. GraphTittle and
        /// XAxisTittle are applied in both cases, and key names are matched exactly as spelled.
        /// </summary>
        private void resetAllAxis()
        {
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(new Uri(Assembly.GetExecutingAssembly().CodeBase).AbsolutePath.Replace("%20", " "));
                string configFile = config.FilePath;
                if (!File.Exists(configFile))
                {
                    config.SaveAs(configFile, ConfigurationSaveMode.Full);
                }
                ExeConfigurationFileMap configFileMap = new ExeConfigurationFileMap { ExeConfigFilename = configFile };
                config = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);

                try
                {
                    //Title
                    if (config.AppSettings.Settings["IsGraphTittleVisible"] == null)
                    {
                        config.AppSettings.Settings.Add("IsGraphTittleVisible", "false");
                        config.Save(ConfigurationSaveMode.Full);
                    }
                    else
                    {
                        if (config.AppSettings.Settings["IsGraphTittleVisible"].Value == "true")
                        {
                            graphPane.Title.IsVisible = true;
                        }
                        else
                        {
                            graphPane.Title.IsVisible = false;
                        }

                    }
                }
                catch (Exception ex)
                {
                }

                try
                {
                    if (config.AppSettings.Settings["GraphTittle"] == null)
                    {
                        config.AppSettings.Settings.Add("GraphTittle", "");
                        config.Save(ConfigurationSaveMode.Full);
                    }

                    string graphTitle = config.AppSettings.Settings["GraphTittle"].Value;

                    graphPane.Title.Text = graphTitle;
                }
                catch (Exception ex)
                {
                }

                try
                {
                    //XAxisTittle
                    if (config.AppSettings.Settings["XAxisTittle"] == null)
                    {
                        config.AppSettings.Settings.Add("XAxisTittle", "Date Time");
                        config.Save(ConfigurationSaveMode.Full);
                    }

                    // Applied even right after the default is written, so a new configuration
                    // shows "Date Time" instead of column 0's caption.
                    string xAxisTitle = config.AppSettings.Settings["XAxisTittle"].Value;

                    // Set the XAxis title
                    graphPane.XAxis.Title.Text = xAxisTitle;

                }
                catch (Exception ex)
                {
                }

                try
                {
                    //YAxisTittle
                    if (config.AppSettings.Settings["YAxisTittle"] == null)
                    {
                        // On the first run only the key is written, so the Y title stays blank
                        // from setYAxis until resetAllAxis runs again.
                        config.AppSettings.Settings.Add("YAxisTittle", "Temperature");
                        config.Save(ConfigurationSaveMode.Full);
                    }
                    else
                    {
                        string yAxisTitle = config.AppSettings.Settings["YAxisTittle"].Value;
                        // Set the YAxis title
                        graphPane.YAxis.Title.Text = yAxisTitle;

                    }
                }
                catch (Exception ex)
                {
                }

                try
                {
                    //Y2AxisTittle
                    if (config.AppSettings.Settings["Y2AxisTittle"] == null)
                    {
                        config.AppSettings.Settings.Add("Y2AxisTittle", "Y2-Axis");
                        config.Save(ConfigurationSaveMode.Full);
                    }
                    else
                    {
                        string y2AxisTitle = config.AppSettings.Settings["Y2AxisTittle"].Value;
                        // Set the Y2Axis title
                        graphPane.Y2Axis.Title.Text = y2AxisTitle;

                    }
                }
                catch (Exception ex)
                {
                }

                try
                {
                    //XAxisScale
                    if (config.AppSettings.Settings["XAxisScaleFontAngle"] == null)
                    {
                        // The stored default is the current angle, 90 from setXAxis.
                        config.AppSettings.Settings.Add("XAxisScaleFontAngle", Convert.ToString(graphPane.XAxis.Scale.FontSpec.Angle));
                        config.Save(ConfigurationSaveMode.Full);
                    }
                    else
                    {
                        var xscaleFontAngle = Convert.ToSingle(config.AppSettings.Settings["XAxisScaleFontAngle"].Value);
                        graphPane.XAxis.Scale.FontSpec.Angle = xscaleFontAngle;

                    }
                }
                catch (Exception ex)
                {
                }

                try
                {
                    //IsLegendDisplay
                    if (config.AppSettings.Settings["IsLegendDisplay"] == null)
                    {
                        config.AppSettings.Settings.Add("IsLegendDisplay", "false");
                        config.Save(ConfigurationSaveMode.Full);
                    }
                    else
                    {
                        if (config.AppSettings.Settings["IsLegendDisplay"].Value == "true")
                        {
                            graphPane.Legend.IsVisible = true;
                        }
                        else
                        {
                            graphPane.Legend.IsVisible = false;
                        }

                    }
                }
                catch (Exception ex)
                {
                }

                try
                {
                    //XAxisGridView
                    if (config.AppSettings.Settings["XAxisGridView"] == null)
                    {
                        config.AppSettings.Settings.Add("XAxisGridView", "false");
                        config.Save(ConfigurationSaveMode.Full);
                    }
                    else
                    {
                        if (config.AppSettings.Settings["XAxisGridView"].Value == "true")
                        {
                            graphPane.XAxis.MajorGrid.IsVisible = true;
                            graphPane.XAxis.MajorGrid.Color = Color.LightGray;
                            graphPane.XAxis.MajorGrid.DashOff = 2.0f;
                        }
                        else
                        {
                            graphPane.XAxis.MajorGrid.IsVisible = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                }
                try
                {
                    //YAxisGridView
                    if (config.AppSettings.Settings["YAxisGridView"] == null)
                    {
                        config.AppSettings.Settings.Add("YAxisGridView", "false");
                        config.Save(ConfigurationSaveMode.Full);
                    }
                    else
                    {
                        if (config.AppSettings.Settings["YAxisGridView"].Value == "true")
                        {
                            graphPane.YAxis.MajorGrid.IsVisible = true;
                            graphPane.YAxis.MajorGrid.Color = Color.LightSteelBlue;
                            graphPane.YAxis.MajorGrid.DashOff = 1.0f;
                        }
                        else
                        {
                            graphPane.YAxis.MajorGrid.IsVisible = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                }
                try
                {
                    //Y2AxisGridView
                    if (config.AppSettings.Settings["Y2AxisGridView"] == null)
                    {
                        config.AppSettings.Settings.Add("Y2AxisGridView", "false");
                        config.Save(ConfigurationSaveMode.Full);
                    }
                    else
                    {
                        if (config.AppSettings.Settings["Y2AxisGridView"].Value == "true")
                        {
                            graphPane.Y2Axis.MajorGrid.IsVisible = true;
                            graphPane.Y2Axis.MajorGrid.Color = Color.LightSalmon;
                            graphPane.Y2Axis.MajorGrid.DashOff = 2.0f;
                        }
                        else
                        {
                            graphPane.Y2Axis.MajorGrid.IsVisible = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                }

                try
                {

                    //XAxisScaleFormat
                    if (config.AppSettings.Settings["XAxisScaleFormat"] == null)
                    {
                        config.AppSettings.Settings.Add("XAxisScaleFormat", graphPane.XAxis.Scale.Format);
                        config.Save(ConfigurationSaveMode.Full);
                    }
                    else
                    {
                        // Spaces become line breaks, so a format such as "dd/MM/yyyy HH:mm" shows
                        // the date and time on two lines. In date mode the constructor later sets
                        // Format to dateTimeFormat again.
                        var lXScaleFormat = Convert.ToString(config.AppSettings.Settings["XAxisScaleFormat"].Value).Replace(" ", "\n");
                        graphPane.XAxis.Scale.Format = lXScaleFormat;
                    }
                }
                catch (Exception ex)
                {
                }


                try
                {

                    //AutoAxisY

                    if (config.AppSettings.Settings["AutoAxisY"] == null)
                    {
                        config.AppSettings.Settings.Add("AutoAxisY", "true");
                        config.Save(ConfigurationSaveMode.Full);
                    }
                }
                catch (Exception ex)
                {
                }



                // This read is outside the try above, so if the key is still missing, the
                // exception reaches the outer catch and every later setting is skipped. Any value
                // other than "true" switches to the saved fixed Y range and step.
                if (config.AppSettings.Settings["AutoAxisY"].Value != "true")
                {
                    try
                    {
                        //YAxisMin
                        if (config.AppSettings.Settings["YAxisMin"] == null)
                        {
                            config.AppSettings.Settings.Add("YAxisMin", Convert.ToString(graphPane.YAxis.Scale.Min));
                            config.Save(ConfigurationSaveMode.Full);
                        }
                        else
                        {
                            var lYAxisMin = Convert.ToDouble(config.AppSettings.Settings["YAxisMin"].Value);
                            graphPane.YAxis.Scale.Min = lYAxisMin;
                        }

                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {

                        //YAxisMax
                        if (config.AppSettings.Settings["YAxisMax"] == null)
                        {
                            config.AppSettings.Settings.Add("YAxisMax", Convert.ToString(graphPane.YAxis.Scale.Max));
                            config.Save(ConfigurationSaveMode.Full);
                        }
                        else
                        {
                            var lYAxisMax = Convert.ToDouble(config.AppSettings.Settings["YAxisMax"].Value);
                            graphPane.YAxis.Scale.Max = lYAxisMax;
                        }
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {

                        //YAxisMajorStep

                        if (config.AppSettings.Settings["YAxisMajorStep"] == null)
                        {
                            config.AppSettings.Settings.Add("YAxisMajorStep", Convert.ToString(graphPane.YAxis.Scale.MajorStep));
                            config.Save(ConfigurationSaveMode.Full);
                        }
                        else
                        {
                            var ylAxisMajorStep = Convert.ToDouble(config.AppSettings.Settings["YAxisMajorStep"].Value);
                            graphPane.YAxis.Scale.MajorStep = ylAxisMajorStep;
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }

                try
                {

                    //AutoAxisY2

                    if (config.AppSettings.Settings["AutoAxisY2"] == null)
                    {
                        config.AppSettings.Settings.Add("AutoAxisY2", "true");
                        config.Save(ConfigurationSaveMode.Full);
                    }
                }
                catch (Exception ex)
                {
                }

                // Same rule for the Y2 axis, using its own Y2AxisMin, Y2AxisMax and
                // Y2AxisMajorStep keys rather than the YAxisMin and YAxisMax keys used in
                // setSeriesOnY2Axis.
                if (config.AppSettings.Settings["AutoAxisY2"].Value != "true")
                {
                    try
                    {
                        //Y2AxisMin
                        if (config.AppSettings.Settings["Y2AxisMin"] == null)
                        {
                            config.AppSettings.Settings.Add("Y2AxisMin", Convert.ToString(graphPane.Y2Axis.Scale.Min));
                            config.Save(ConfigurationSaveMode.Full);
                        }
                        else
                        {
                            var lY2AxisMin = Convert.ToDouble(config.AppSettings.Settings["Y2AxisMin"].Value);
                            graphPane.Y2Axis.Scale.Min = lY2AxisMin;
                        }
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {

                        //Y2AxisMax
                        if (config.AppSettings.Settings["Y2AxisMax"] == null)
                        {
                            config.AppSettings.Settings.Add("Y2AxisMax", Convert.ToString(graphPane.Y2Axis.Scale.Max));
                            config.Save(ConfigurationSaveMode.Full);
                        }
                        else
                        {
                            var lY2AxisMax = Convert.ToDouble(config.AppSettings.Settings["Y2AxisMax"].Value);
                            graphPane.Y2Axis.Scale.Max = lY2AxisMax;
                        }
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {

                        //Y2AxisMajorStep
                        if (config.AppSettings.Settings["Y2AxisMajorStep"] == null)
                        {
                            config.AppSettings.Settings.Add("Y2AxisMajorStep", Convert.ToString(graphPane.Y2Axis.Scale.MajorStep));
                            config.Save(ConfigurationSaveMode.Full);
                        }
                        else
                        {
                            var y2AxisMajorStep = Convert.ToDouble(config.AppSettings.Settings["Y2AxisMajorStep"].Value);
                            graphPane.Y2Axis.Scale.MajorStep = y2AxisMajorStep;
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }

                try
                {
                    //XAxisMajorStep
                    if (config.AppSettings.Settings["XAxisMajorStep"] == null)
                    {
                        // The stored default is the step setXAxis chose: 5 in date mode or 25 in
                        // text mode.
                        config.AppSettings.Settings.Add("XAxisMajorStep", Convert.ToString(graphPane.XAxis.Scale.MajorStep));
                        config.Save(ConfigurationSaveMode.Full);
                    }
                    else
                    {
                        var xAxisMajorStep = Convert.ToDouble(config.AppSettings.Settings["XAxisMajorStep"].Value);
                        graphPane.XAxis.Scale.MajorStep = xAxisMajorStep;
                        // Larger steps get five minor ticks per major, so a step of 10 gives a
                        // minor step of 2. Steps of 5 or less keep the minor step from setXAxis.
                        if (graphPane.XAxis.Scale.MajorStep > 5.0)
                        {
                            graphPane.XAxis.Scale.MinorStep = (graphPane.XAxis.Scale.MajorStep) / 5;
                        }

                    }
                }
                catch (Exception ex)
                {
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// When IsMultipleYAxis is "true", adds an extra Y axis and moves each series whose key is
        /// "true" onto it, then styles that axis like Y2. Every curve with a key is taken off Y2.
        /// Each call that finds the flag true adds another axis.
        /// </summary>
        public void setSeriesOnMulipleYAxis()
        {
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(new Uri(Assembly.GetExecutingAssembly().CodeBase).AbsolutePath.Replace("%20", " "));
                string configFile = config.FilePath;
                if (!File.Exists(configFile))
                {
                    config.SaveAs(configFile, ConfigurationSaveMode.Full);
                }
                ExeConfigurationFileMap configFileMap = new ExeConfigurationFileMap { ExeConfigFilename = configFile };
                config = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);

                string isMultipleYAxis = "false";
                if (config.AppSettings.Settings["IsMultipleYAxis"] == null)
                {
                    config.AppSettings.Settings.Add("IsMultipleYAxis", "false");
                    config.Save(ConfigurationSaveMode.Full);
                }
                else
                {
                    isMultipleYAxis = Convert.ToString(config.AppSettings.Settings["IsMultipleYAxis"].Value);
                }


                int apppenedYAxisIndex = -1;

                if (isMultipleYAxis == "true")
                {
                    // AddYAxis returns the new axis's index in YAxisList, which curves reach
                    // through YAxisIndex.
                    apppenedYAxisIndex = graphPane.AddYAxis("Y2Axis");
                }
                else
                {
                    return;
                }

                for (int i = 0; i < lineItems.Count; i++)
                {
                    try
                    {
                        string lCurcName = lstSeriesInfo[i].Name();
                        if (config.AppSettings.Settings[lCurcName] == null)
                        {
                            config.AppSettings.Settings.Add(lCurcName, "false");
                            config.Save(ConfigurationSaveMode.Full);
                        }
                        else
                        {

                            if (config.AppSettings.Settings[lCurcName].Value == "true")
                            {
                                if (graphPane.YAxisList.Count > 0)
                                {
                                    lineItems[i].YAxisIndex = apppenedYAxisIndex;
                                }

                                lstSeriesInfo[i].IsOnY2Axis(true);
                            }

                            lineItems[i].IsY2Axis = false;
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }

                // The new axis is the last one in YAxisList. It copies the Y2 axis's range, title,
                // major step and grid as left by setAllAxis and resetAllAxis, which run before
                // this.
                try
                {
                    //YAxisTittle
                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].Title.FontSpec.Family = "Arial";
                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].Title.FontSpec.Size = 8.25F;
                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].Title.FontSpec.IsBold = true;
                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].Scale.FontSpec.Family = "Trebuchet MS";
                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].Scale.FontSpec.Size = 8.25F;
                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].Scale.FontSpec.IsBold = false;
                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].Scale.Min = graphPane.Y2Axis.Scale.Min;
                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].Scale.Max = graphPane.Y2Axis.Scale.Max;
                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].Title.Text = graphPane.Y2Axis.Title.Text;

                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].Scale.MajorStep = graphPane.Y2Axis.Scale.MajorStep;
                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].MajorGrid.IsVisible = graphPane.Y2Axis.MajorGrid.IsVisible;
                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].MajorGrid.Color = graphPane.Y2Axis.MajorGrid.Color;
                    graphPane.YAxisList[graphPane.YAxisList.Count - 1].MajorGrid.DashOff = graphPane.Y2Axis.MajorGrid.DashOff;
                }
                catch (Exception ex)
                {
                }
            }
            catch (Exception ex)
            {
            }
        }

    }
}
