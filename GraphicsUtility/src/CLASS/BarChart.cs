/*
 * Draws the last row of a data table as one ZedGraph bar series, with one bar per column after
 * column 0. Each bar is coloured by comparing its value with the lower and upper limits held in
 * rows 0 and 1 of an alarm table. Data column i maps to alarm column i-1 and to channelOnOff bit
 * i-1. The constructor builds the series and then sizes the axes from its points. selectChannels
 * rebuilds the series and drops the switched-off channels, and updateDataTable refills the points
 * from a new table. setAlarmOn and setAlarmOff add or clear a shaded limit band.
 */
using System;
using ZedGraph;
using System.Data;
using System.Drawing;
using System.Collections;
using GraphicsUtility.UI;

namespace GraphicsUtility.CLASS
{
    /// <summary>
    /// Owns the pane's series named "Channels" and rewrites its points and axis scales in place, so
    /// callers must keep using the same ZedGraphControl.
    /// </summary>
    internal class BarChart
    {
        ZedGraphControl grpahControl;
        GraphPane graphPane;
        DataTable dataDataTable;
        DataTable alarmDataTable;

        BarItem[] barItems;
        BarItem barItem;

        double minvalX;
        double maxvalX;

        double minvalY;
        double maxvalY;

        double minvalY2;
        double maxvalY2;

        double orgMinX;
        double orgMaxX;

        double orgMinY;
        double orgMaxY;

        double orgMinY2;
        double orgMaxY2;

        /// <summary>
        /// One bit per plotted column, all on at construction; its length is fixed then, so later
        /// tables must keep the same column count.
        /// </summary>
        BitArray channelOnOff;
        bool alarmOn;

        public BarChart(ZedGraphControl chart, DataTable data, DataTable alarm)
        {
            grpahControl = chart;

            graphPane = chart.GraphPane;

            this.dataDataTable = data;
            this.alarmDataTable = alarm;

            // A table with no columns makes the length -1, which BitArray rejects.
            channelOnOff = new BitArray(data.Columns.Count - 1, true);

            // makeSeries must run before setYAxis, because the Y limits are read from barItem's
            // points.
            makeSeries();

            setXAxis();
            setYAxis();

            graphPane.Legend.IsVisible = false;
        }

        private void makeSeries()
        {
            {
                double[] values = new double[dataDataTable.Columns.Count - 1];
                Color[] color = new Color[dataDataTable.Columns.Count - 1];
                string[] str = new string[dataDataTable.Columns.Count - 1];

                for (int index = 1; index < dataDataTable.Columns.Count; index++)
                {
                    // Only the last row is plotted, and the cast requires the cell to hold a
                    // double; an empty table fails here on Rows[-1].
                    values[index - 1] = (double)dataDataTable.Rows[dataDataTable.Rows.Count - 1][index];
                    color[index - 1] = getColor(index);
                    str[index - 1] = dataDataTable.Columns[index].Caption;
                }

                barItem = graphPane.AddBar("Channels", null, values, Color.FromArgb(200, 149, 210));
                // Setting Z to the bar's position lets GradientByZ map bar i exactly onto
                // color[i].
                for (int i = 0; i < barItem.Points.Count; i++)
                {
                    barItem.Points[i].Z = i;
                }
                barItem.Bar.Fill = new Fill(color);
                barItem.Bar.Fill.Type = FillType.GradientByZ;
                barItem.Bar.Fill.RangeMin = 0;
                // With 3 channels RangeMax is 2, so Z values 0, 1 and 2 hit each colour; Math.Max
                // keeps the range non-zero when there is a single channel.
                barItem.Bar.Fill.RangeMax = Math.Max(1, color.Length - 1);

                graphPane.XAxis.MajorTic.IsBetweenLabels = true;
                graphPane.XAxis.Scale.TextLabels = str;
                graphPane.XAxis.Scale.FontSpec.Angle = 90;
                graphPane.XAxis.Type = AxisType.Text;
            }
        }

        

        /// <summary>
        /// Builds one single-point BarItem per channel at x = column index, each with its own
        /// legend label, as opposed to the single shared series in makeSeries.
        /// </summary>
        private void makeSeries1()
        {
            barItems = new BarItem[dataDataTable.Columns.Count - 1];
            PointPairList[] lists = new PointPairList[barItems.Length];

            for (int index = 1; index < dataDataTable.Columns.Count; index++)
            {
                double x = (double)index;                
                double z = (double)dataDataTable.Rows[dataDataTable.Rows.Count-1][index];

                lists[index - 1] = new PointPairList();
                lists[index-1].Add(x,z);


                barItems[index - 1] = graphPane.AddBar(dataDataTable.Columns[index].Caption, lists[index - 1], getColor(index));            
            }

            graphPane.BarSettings.ClusterScaleWidth = 25;
            graphPane.BarSettings.MinClusterGap = 1;
            graphPane.XAxis.Scale.AlignH = AlignH.Center;
            graphPane.XAxis.Scale.Format = "#";
        }

        /// <summary>
        /// Returns green below the lower limit and red above the upper one; a value equal to either
        /// limit stays black. For example, value 30 with limits 10 and 25 gives red.
        /// </summary>
        private Color getColor(int iColNo)
        {
            double value = (double)dataDataTable.Rows[dataDataTable.Rows.Count - 1][iColNo];
            double lower = (double)alarmDataTable.Rows[0][iColNo - 1];
            double upper = (double)alarmDataTable.Rows[1][iColNo - 1];

            if (value < lower)
            {
                return Color.Green;
            }

            if (value > upper)
            {
                return Color.Red;
            }

            return Color.Black;
        }

        private void setXAxis()
        {
            graphPane.XAxis.Title.Text = "X - Axis";
            graphPane.XAxis.Title.FontSpec.Family = "Arial";
            graphPane.XAxis.Title.FontSpec.Size = 12;
            graphPane.XAxis.Title.FontSpec.IsBold = true;
            setMinMaxX();
            graphPane.XAxis.Scale.FontSpec.Family = "Trebuchet MS";
            graphPane.XAxis.Scale.FontSpec.Size = 8.25f;
            graphPane.XAxis.Scale.FontSpec.IsBold = false;
            // With n channels Columns.Count is n+1, which matches the labelList.Count+1 used by
            // selectChannels.
            graphPane.XAxis.Scale.Min = (long)minvalX;
            graphPane.XAxis.Scale.Max = (long)maxvalX;
            
        }

        private void setYAxis()
        {
            graphPane.YAxis.Title.Text = "";
            graphPane.YAxis.Title.FontSpec.Family = "Arial";
            graphPane.YAxis.Title.FontSpec.Size = 12;
            graphPane.YAxis.Title.FontSpec.IsBold = true;

            setMinMaxY();
            graphPane.YAxis.Scale.FontSpec.Family = "Trebuchet MS";
            graphPane.YAxis.Scale.FontSpec.Size = 8.25f;
            graphPane.YAxis.Scale.FontSpec.IsBold = false;
            // The long casts truncate toward zero, but the 5-unit padding from setMinMaxY keeps
            // every bar inside; a maximum of 32.8 gives 37.8, which becomes 37.
            graphPane.YAxis.Scale.Min = (long)minvalY;
            graphPane.YAxis.Scale.Max = (long)maxvalY;

            graphPane.YAxis.Color = Color.Gray;
            graphPane.YAxis.IsVisible = true;
        }

        private void setMinMaxX()
        {
            minvalX = 0;
            maxvalX = dataDataTable.Columns.Count;
        }

        private void setMinMaxY()
        {
            // A negative minimum is padded by 5, and otherwise the axis starts at 0; data spanning
            // -3 to 40 gives a range of -8 to 45.
            minvalY = getMinimumValueY() < 0 ? getMinimumValueY() - 5 : 0;
            maxvalY = getMaximumValueY() + 5;
            minvalY = minvalY < 0 ? minvalY : 0;

            orgMinY = minvalY;
            orgMaxY = maxvalY;
        }

        private double getMinimumValueY()
        {
            // An empty series returns double.MaxValue, which setMinMaxY treats as non-negative and
            // so pins the minimum at 0.
            double minimum = double.MaxValue;

            double value = 0;
            for (int index = 0; index < barItem.Points.Count; index++)
            {
                value = barItem.Points[index].Y;

                if (value < minimum)
                {
                    minimum = value;
                }                
            }

            return minimum;
        }        

        private double getMaximumValueY()
        {
            double maximum = double.MinValue;

            double value = 0;
            for (int index = 0; index < barItem.Points.Count; index++)
            {
                value = barItem.Points[index].Y;

                if (value > maximum)
                {
                    maximum = value;
                }                
            }

            return maximum;
        }

        public BitArray selectChannels()
        {
            SelectChannels sel = new SelectChannels(dataDataTable);
            sel.ChannelOnOff = channelOnOff;
            sel.ShowDialog();

            // The series is rebuilt with every channel whether or not the dialog was cancelled;
            // only a confirmed selection removes points.
            graphPane.CurveList.Clear();

            makeSeries();

            int counter = 1;

            ArrayList labelList = new ArrayList();

            if (!sel.isActionCanceled())
            {
                channelOnOff = sel.ChannelOnOff;

                for (int index = 1; index < dataDataTable.Columns.Count; index++)
                {
                    if (!channelOnOff[index - 1])
                    {
                        // Each removal shifts later points left, so counter offsets the index.
                        // With bits 1 and 2 off, index 2 removes point 1, and then index 3 removes
                        // point 3-2=1, which was originally point 2.
                        graphPane.CurveList["Channels"].RemovePoint(index - counter);
                        counter++;
                    }
                    else
                    {
                        labelList.Add(dataDataTable.Columns[index].Caption);
                    }
                }

                graphPane.XAxis.Scale.Min = 0;
                // One slot of margin on each side of the remaining bars, as in setXAxis.
                graphPane.XAxis.Scale.Max = labelList.Count+1;

                graphPane.XAxis.Scale.TextLabels = (string[])labelList.ToArray(typeof(string));	
            }

            return channelOnOff;
        }

        public void updateDataTable(DataTable dataTable)
        {
            this.dataDataTable = dataTable;
            // Assumes selectChannels or the constructor already added the "Channels" series; the
            // points are rewritten in place rather than rebuilding the curve.
            BarItem item = (BarItem)graphPane.CurveList["Channels"];
            IPointListEdit ipl = (IPointListEdit)item.Points;
            ipl.Clear();

            for (int index = 1; index < dataDataTable.Columns.Count; index++)
            {
                if (channelOnOff[index - 1])
                {
                    double val = (double)dataDataTable.Rows[dataDataTable.Rows.Count - 1][index];
                    // Points are added in column order for enabled channels only, so they line up
                    // with the text labels that selectChannels left on the axis.
                    ipl.Add(0, val);                    
                }
            }

            setYAxis();

            // Invalidate forces the control to repaint with the new points and Y scale.
            grpahControl.Invalidate();
        }

        /// <summary>
        /// iColNo arrives as a zero-based channel index; after the increment it is the data column,
        /// and iColNo-1 is again the alarm column.
        /// </summary>
        public void setAlarmOn(int iColNo)
        {
            iColNo++;
            // Parsing the text form accepts limits stored in any column type, unlike the direct
            // casts in getColor.
            double lower = double.Parse(alarmDataTable.Rows[0][iColNo - 1].ToString());
            double upper = double.Parse(alarmDataTable.Rows[1][iColNo - 1].ToString());
            
            // Clearing first keeps at most one band on the pane.
            graphPane.GraphObjList.Clear();            
            alarmOn = true;

            setYAxis();

            // X uses chart fractions 0 to 1, so the band spans the full width. Y uses scale units
            // with its top at upper and height upper-lower: limits 20 and 35 shade from 35 down to
            // 20.
            BoxObj lower_upper = new BoxObj(0, upper, 1, (upper-lower), System.Drawing.Color.Empty, Color.FromArgb(150, Color.LightBlue));
            lower_upper.Fill = new Fill(Color.FromArgb(180, 180, 180), Color.FromArgb(137, 137, 137), 45f);
            lower_upper.ZOrder = ZOrder.D_BehindAxis;
            lower_upper.IsClippedToChartRect = true;
            lower_upper.Location.CoordinateFrame = CoordType.XChartFractionYScale;
            graphPane.GraphObjList.Add(lower_upper);

            // Both labels anchor at the band's top edge; this one hangs below it (AlignV.Top) and
            // the channel name sits above it (AlignV.Bottom).
            TextObj objText = new TextObj("Temperature : " + lower.ToString() + " to " + upper.ToString(), 0, upper, CoordType.AxisXYScale, AlignH.Left, AlignV.Top);
            objText.FontSpec.Fill.IsVisible = false;
            objText.FontSpec.Border.IsVisible = false;
            objText.FontSpec.Size = 8;
            objText.FontSpec.IsBold = false;
            objText.FontSpec.IsItalic = true;
            objText.Location.CoordinateFrame = CoordType.XChartFractionYScale;
            objText.IsClippedToChartRect = true;
            graphPane.GraphObjList.Add(objText);

            TextObj chnName = new TextObj(dataDataTable.Columns[iColNo].Caption, 0, upper, CoordType.AxisXYScale, AlignH.Left, AlignV.Bottom);
            chnName.FontSpec.Fill.IsVisible = false;
            chnName.FontSpec.Border.IsVisible = false;
            chnName.FontSpec.Size = 8;
            chnName.FontSpec.IsBold = false;
            chnName.FontSpec.IsItalic = true;
            chnName.Location.CoordinateFrame = CoordType.XChartFractionYScale;
            chnName.IsClippedToChartRect = true;
            graphPane.GraphObjList.Add(chnName);
        }

        public void setAlarmOff()
        {
            // Removes every graph object on the pane, not just the alarm band.
            graphPane.GraphObjList.Clear();
            alarmOn = false;
            setYAxis();
        }

        /// <summary>
        /// selectChannels replaces barItem through makeSeries, so a reference taken before that
        /// call no longer matches the pane.
        /// </summary>
        public BarItem getBarItem()
        {
            return barItem;
        }
    }
}
