using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SilverlightApplication8;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Charting;
using Xunit;

public class AppTests
{
    [Fact]
    public void StartShowsTheChartOfTenItemsWithItsLegend()
    {
        App app = new App();
        app.Start();
        Deployment.Current.Dispatcher.Run();
        RadChart chart = (RadChart)((Grid)((UserControl)app.RootVisual).Content).Children[0];
        ChartArea area = chart.DefaultView.ChartArea;
        Assert.Same(area, chart.SeriesMappings.Single().ChartArea);
        DataSeries series = area.DataSeries.Single();
        Assert.Equal(new double[] { 1, 2, 5, 4, 9, 6, 7, 8, 3, 10 }, series.Select(p => p.YValue));
        Assert.Equal(new[] { "One", "Two", "Five", "Four", "Nine", "Six", "Seven", "Eight", "Three", "Ten" }, series.Select(p => p.Label));
        Assert.Equal(series.Select(p => p.YValue.ToString()), series.Select(p => p.PointTooltip));
        Assert.Equal("Header", chart.DefaultView.ChartLegend.Header);
        Assert.Same(series, chart.DefaultView.ChartLegend.Items.Single());
    }
}
