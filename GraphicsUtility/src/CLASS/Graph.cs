/*
 * Builds a ZedGraphControl for a line or bar chart and styles its pane. Every shorter getGraph
 * overload fills in defaults and calls the next one, ending in the full overload. That overload
 * creates a LineChart or BarChart to fill the control's pane, keeps the data table and the line
 * chart's series list, then applies the chart rectangle, pane, title and legend styling in that
 * order, and rescales the axes. getSeriesInfo returns the list kept by the latest getGraph call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZedGraph;
using System.Drawing.Drawing2D;
using System.Drawing;
using GraphicsUtility.UI;

namespace GraphicsUtility.CLASS
{
    /// <summary>
    /// Builds a ZedGraphControl for either a line or a bar chart and applies the shared pane
    /// styling.
    /// </summary>
    public class Graph
    {
        /// <summary>
        /// The legend step reads this table's column count, so it is set in getGraph before
        /// setChartLegend runs.
        /// </summary>
        DataTable batchDataTable;
        DataTable alarmDataTable;
        LineChart lineChart;
        BarChart barChart;
        string graphTitle;

        GraphConstants.ChartType chartType;
        bool bGraphOnline;
        bool bIS_E051_App;
        bool bIS_E006_App;

        private System.Collections.Generic.List<SeriesInfo> lstSeriesInfo;

        public Graph()
        {

        }

        /// <summary>
        /// Passes no marker table, alarms off and, through the next overload, legend off.
        /// </summary>
        public ZedGraphControl getGraph(DataTable dataDataTable, DataTable alarmDataTable, string graphTitle, GraphicsUtility.UI.GraphConstants.ChartType chartType)
        {
            return getGraph(dataDataTable, alarmDataTable, null, graphTitle, chartType, false);
        }

        public ZedGraphControl getGraph(DataTable dataDataTable, DataTable alarmDataTable, DataTable markerDataTable, string graphTitle, GraphicsUtility.UI.GraphConstants.ChartType chartType, Boolean bAlarmOn)
        {
            // The marker table and alarm flag passed in are forwarded; this always uses
            // no legend.
            return getGraph(dataDataTable, alarmDataTable, markerDataTable, graphTitle, chartType, bAlarmOn, false);
        }

        /// <summary>
        /// Passes no annotation table.
        /// </summary>
        public ZedGraphControl getGraph(DataTable dataDataTable, DataTable alarmDataTable, DataTable markerDataTable, string graphTitle, GraphicsUtility.UI.GraphConstants.ChartType chartType, Boolean bAlarmOn, Boolean bLegend)
        {
            return getGraph(dataDataTable, alarmDataTable, markerDataTable, graphTitle, chartType, bAlarmOn, bLegend, null);
        }

        /// <summary>
        /// Passes the default "dd/MM/yyyy HH:mm:ss" time format, which LineChart uses to parse
        /// column 0.
        /// </summary>
        public ZedGraphControl getGraph(DataTable dataDataTable, DataTable alarmDataTable, DataTable markerDataTable, string graphTitle, GraphicsUtility.UI.GraphConstants.ChartType chartType, Boolean bAlarmOn, Boolean bLegend, DataTable annotationDataTable)
        {
            return getGraph(dataDataTable, alarmDataTable, markerDataTable, graphTitle, chartType, bAlarmOn, bLegend, annotationDataTable, "dd/MM/yyyy HH:mm:ss");
        }

        public ZedGraphControl getGraph(DataTable dataDataTable, DataTable alarmDataTable, DataTable markerDataTable, string graphTitle, GraphicsUtility.UI.GraphConstants.ChartType chartType, Boolean bAlarmOn, Boolean bLegend, DataTable annotationDataTable, string dateTimeFormat)
        {
            // Defaults: an 800 by 600 master pane, and the two application flags false and true.
            return getGraph(dataDataTable, alarmDataTable, markerDataTable, graphTitle, chartType, bAlarmOn, bLegend, annotationDataTable, dateTimeFormat, 800, 600, false, true);
        }

        /// <summary>
        /// Each call replaces the chart object and the stored series list, so a reused Graph
        /// reports only its latest graph. A chart type that is neither LineChart nor BarChart
        /// builds no series, but the borders and fonts are still applied.
        /// </summary>
        public ZedGraphControl getGraph(DataTable dataDataTable, DataTable alarmDataTable, DataTable markerDataTable, string graphTitle, GraphicsUtility.UI.GraphConstants.ChartType chartType, Boolean bAlarmOn, Boolean bLegend, DataTable annotationDataTable, string dateTimeFormat, int width, int height, bool bIS_E051_App, bool bIS_E006_App)
        {
            ZedGraphControl graph = new ZedGraphControl();
            if (chartType == GraphConstants.ChartType.LineChart)
            {
                // The line chart is built before styling below, so its own settings can be
                // overridden by the common pane styling that follows.
                lineChart = new LineChart(graph, dataDataTable, alarmDataTable, markerDataTable, bAlarmOn, bLegend, annotationDataTable, dateTimeFormat, false, bIS_E051_App, bIS_E006_App);
            }
            if (chartType == GraphConstants.ChartType.BarChart)
            {
                barChart = new BarChart(graph, dataDataTable, alarmDataTable);
            }

            // Must come before setChartLegend, which reads this table's column count. A null table
            // fails at that step.
            batchDataTable = dataDataTable;

            // Series info exists only for line charts; bar charts yield null from getSeriesInfo.
            lstSeriesInfo = chartType == GraphConstants.ChartType.LineChart ? lineChart.getSeriesInfo() : null;

            GraphPane chartArea = graph.GraphPane;
            MasterPane masterPane = new MasterPane("", new RectangleF(0, 0, width, height));

            setChartProperties(chartType, chartArea);

            setChartAreaProperties(chartType, chartArea);

            setChartAreaTitle(chartArea);

            setChartLegend(chartArea);

            // Recalculates axis scales after all series and styling are set; without it the
            // initial draw can use stale ranges.
            graph.AxisChange();

            // Turns on ZedGraph's hover tooltips that show the value of the point under the mouse.
            graph.IsShowPointValues = true;

            return graph;
        }

        private void setChartProperties(GraphConstants.ChartType chartType, GraphPane chartArea)
        {
            // Bar charts get a gradient from light to darker gray at 45 degrees, and line charts a
            // plain white background. Any other type keeps ZedGraph's default fill.
            if (chartType == GraphConstants.ChartType.BarChart)
            {
                chartArea.Chart.Fill = new Fill(Color.FromArgb(234, 234, 234), Color.FromArgb(210, 210, 210), 45F);
            }

            if (chartType == GraphConstants.ChartType.LineChart)
            {
                chartArea.Chart.Fill = new Fill(Color.White);
            }

            // Both chart types get the same gray solid border, 2 units wide, around the plotting
            // rectangle.
            chartArea.Chart.Border.Color = Color.Gray;
            chartArea.Chart.Border.Style = DashStyle.Solid;
            chartArea.Chart.Border.Width = 2.0F;

            // This overrides the axis title sizes that LineChart set, so an X title at 12 points
            // ends up at 8.
            chartArea.XAxis.Title.FontSpec.Size = 8;
            chartArea.YAxis.Title.FontSpec.Size = 8;
        }

        private void setChartAreaProperties(GraphConstants.ChartType chartType, GraphPane chartArea)
        {
            // The outer pane repeats the chart-rectangle scheme with a slightly lighter gradient
            // for bar charts.
            if (chartType == GraphConstants.ChartType.BarChart)
            {
                chartArea.Fill = new Fill(Color.FromArgb(242, 242, 242), Color.FromArgb(220, 220, 220), 45F);
            }
            if (chartType == GraphConstants.ChartType.LineChart)
            {
                chartArea.Fill = new Fill(Color.White);
            }

            chartArea.Border.Color = Color.Gray;
            chartArea.Border.Style = DashStyle.Solid;
            chartArea.Border.Width = 2F;
        }

        private void setChartAreaTitle(GraphPane chartArea)
        {
            chartArea.Title.FontSpec.Family = "Arial";
            chartArea.Title.FontSpec.Size = 10F;
            chartArea.Title.FontSpec.FontColor = Color.Black;
            chartArea.Title.FontSpec.IsBold = true;
        }

        private void setChartLegend(GraphPane chartArea)
        {
            // The legend sits centred below the chart with no border or background. This styling
            // applies even when the legend is hidden.
            chartArea.Legend.Position = ZedGraph.LegendPos.BottomCenter;
            chartArea.Legend.FontSpec.Family = "Arial";
            // More than 10 columns (roughly over nine channels plus the leading column) shrinks
            // the legend font to fit.
            if (batchDataTable.Columns.Count > 10)
            {
                chartArea.Legend.FontSpec.Size = 5F;
            }
            else
            {
                chartArea.Legend.FontSpec.Size = 8F;
            }
            chartArea.Legend.Border.IsVisible = false;
            chartArea.Legend.Fill.IsVisible = false;
        }

        /// <summary>
        /// For line charts this is the same list object that the LineChart holds, so a later
        /// channel selection that rebuilds the curves also changes what callers see. For bar charts
        /// it returns null.
        /// </summary>
        public List<SeriesInfo> getSeriesInfo()
        {
            return lstSeriesInfo;
        }

    }
}
