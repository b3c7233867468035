namespace GraphicsUtility.UI
{
    #region Namespaces...
    using System.Globalization;
    using DevComponents.DotNetBar;
    #endregion

    /// <summary>
    /// Constants and helpers shared by the charts and the graph properties dialog.
    /// </summary>
    public static class GraphConstants
    {
        /// <summary>
        /// The kinds of chart that Graph builds. The callers of the report engine and of LMView name
        /// the line chart LINE, Line, CHART, TIME or LINE_GRAPH, and the bar chart BAR_GRAPH; these
        /// are the same values. None is the default value and is no chart.
        /// </summary>
        public enum ChartType
        {
            None = 0,
            LineChart = 1,
            BarChart = 2,
            LINE = LineChart,
            Line = LineChart,
            CHART = LineChart,
            TIME = LineChart,
            LINE_GRAPH = LineChart,
            BAR_GRAPH = BarChart
        }

        /// <summary>
        /// True when the text is a number, "NaN" included; false for empty text.
        /// </summary>
        public static bool IsNumeric(string expression)
        {
            double retNum;
            return double.TryParse(expression, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out retNum);
        }

        /// <summary>
        /// The style of the graph dialogs.
        /// </summary>
        public static eStyle setStyleManager()
        {
            return eStyle.Office2007Blue;
        }
    }
}
