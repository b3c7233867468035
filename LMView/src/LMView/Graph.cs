/*
 * Creates a ZedGraph control for a data table and styles it. Line charts hand the tables to
 * LineChart, which draws the series and supplies the series info kept for getSeriesInfo. The chart
 * type then picks fill colours for the plot area and the outer pane, while borders, title font and
 * legend are styled the same for every type. The stored data table is read later by the legend
 * step, so getGraph sets it before styling.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

using GraphicsUtility.UI;
using GraphicsUtility.Utility;

namespace LMView
{
    public class Graph
    {
        private DataTable batchDataTable;
        private DataTable alarmDataTable;
        private LineChart lineChart;
        private string graphTitle;
        private GraphicsUtility.UI.GraphConstants.ChartType chartType;
        private bool bGraphOnline;
        private List<GraphicsUtility.UI.SeriesInfo> lstSeriesInfo=null;
       
        public Graph()
        {
           
        }

        /// <summary>
        /// Each call builds a new control and overwrites lineChart and the stored series info, so
        /// getSeriesInfo reflects only the latest call.
        /// </summary>
        public ZedGraphControl getGraph(DataTable dataDataTable, DataTable alarmDataTable, DataTable markerDataTable, string graphTitle, GraphicsUtility.UI.GraphConstants.ChartType chartType, bool bAlarmOn, bool bLegend, DataTable annotationDataTable, String dateTimeFormat, int width, int height, String yAxisTitle)
        {
            ZedGraphControl gSampleChart = new ZedGraphControl();

            if (chartType == GraphicsUtility.UI.GraphConstants.ChartType.LINE_GRAPH)
            {
                lineChart = new LineChart(gSampleChart, dataDataTable, alarmDataTable, markerDataTable, bAlarmOn, bLegend, annotationDataTable, dateTimeFormat, yAxisTitle);
            }

            // Must be assigned before setChartLegend, which reads its column count.
            batchDataTable = dataDataTable;
            // lineChart is only built for LINE_GRAPH; other chart types have no series info.
            lstSeriesInfo = (chartType == GraphicsUtility.UI.GraphConstants.ChartType.LINE_GRAPH) ? lineChart.getSeriesInfo() : null;
            GraphPane GPane = gSampleChart.GraphPane;
            MasterPane MyMaster = new MasterPane("", new RectangleF(0, 0, width, height));

            setChartProperties(chartType, GPane);
            setChartAreaProperties(chartType, GPane);
            setChartAreaTitle(GPane);
            setChartLegend(GPane);

            // AxisChange recomputes axis ranges from the plotted data; point values then appear
            // when hovering over points.
            gSampleChart.AxisChange();
            gSampleChart.IsShowPointValues = true;
            return gSampleChart;

        }

        /// <summary>
        /// Styles the inner plot area: a grey gradient at 45 degrees for bar charts, plain white
        /// for line charts, unchanged fill for other types; every type gets a 2-pixel solid grey
        /// border and size-8 axis titles.
        /// </summary>
        private void setChartProperties(GraphicsUtility.UI.GraphConstants.ChartType chartType, GraphPane chartArea)
        {

            if (chartType == GraphicsUtility.UI.GraphConstants.ChartType.BAR_GRAPH)
                chartArea.Chart.Fill = new Fill(Color.FromArgb(234, 234, 234), Color.FromArgb(210, 210, 210), 45f);
            if (chartType == GraphicsUtility.UI.GraphConstants.ChartType.LINE_GRAPH)
                chartArea.Chart.Fill = new Fill(Color.White);

            chartArea.Chart.Border.Color = Color.Gray;
            chartArea.Chart.Border.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            chartArea.Chart.Border.Width = 2;

            chartArea.XAxis.Title.FontSpec.Size = 8;
            chartArea.YAxis.Title.FontSpec.Size = 8;
        } 

        /// <summary>
        /// Same scheme as setChartProperties, but for the outer pane around the plot area, with
        /// lighter greys.
        /// </summary>
        private void setChartAreaProperties(GraphicsUtility.UI.GraphConstants.ChartType chartType, GraphPane chartArea)
        {

            if (chartType == GraphicsUtility.UI.GraphConstants.ChartType.BAR_GRAPH)
                chartArea.Fill = new Fill(Color.FromArgb(242, 242, 242), Color.FromArgb(220, 220, 220), 45f);
            if (chartType == GraphicsUtility.UI.GraphConstants.ChartType.LINE_GRAPH)
                chartArea.Fill = new Fill(Color.White);

            chartArea.Border.Color = Color.Gray;
            chartArea.Border.Style = System.Drawing.Drawing2D.DashStyle.Solid;
            chartArea.Border.Width = 2;


        }

        private void setChartAreaTitle(GraphPane chartArea)
        {
            chartArea.Title.FontSpec.Family = "Arial";
            chartArea.Title.FontSpec.Size = 10;
            chartArea.Title.FontSpec.FontColor = Color.Black;
            chartArea.Title.FontSpec.IsBold = true;
        }

        private void setChartLegend(GraphPane chartArea)
        {

            chartArea.Legend.Position = LegendPos.BottomCenter;
            chartArea.Legend.FontSpec.Family = "Arial";
            // Shrinks legend text for wide tables: 11 columns gives size 5, while 10 or fewer
            // keeps size 8.
            if (batchDataTable.Columns.Count > 10)
                chartArea.Legend.FontSpec.Size = 5;
            else
                chartArea.Legend.FontSpec.Size = 8;
            chartArea.Legend.Border.IsVisible = false;
            chartArea.Legend.Fill.IsVisible = false;

        }

        /// <summary>
        /// Null until getGraph has run with a line chart.
        /// </summary>
        public List<SeriesInfo> getSeriesInfo()
        {

            return lstSeriesInfo;
        }

    }
}
