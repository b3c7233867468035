using System;
using System.Data;
using GraphicsUtility.CLASS;
using GraphicsUtility.UI;
using Xunit;
using ZedGraph;

namespace LMView.Tests
{
    public class GraphTests
    {
        [Fact]
        public void LineChartHasOneCurvePerChannel()
        {
            DataTable data = new DataTable();
            data.Columns.Add("Date Time");
            data.Columns.Add("Ch1");
            data.Columns.Add("Ch2");
            DateTime t = new DateTime(2026, 1, 1, 10, 0, 0);
            for (int i = 0; i < 5; i++)
                data.Rows.Add(t.AddMinutes(i).ToString("dd/MM/yyyy HH:mm:ss"), (20 + i).ToString(), (30 - i).ToString());
            ZedGraphControl chart = new Graph().getGraph(data, null, null, "", GraphConstants.ChartType.CHART, false, false, null, "dd/MM/yyyy HH:mm:ss");
            Assert.Equal(2, chart.GraphPane.CurveList.Count);
        }
    }
}
