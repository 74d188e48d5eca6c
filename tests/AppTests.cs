/*
 * Drives the sample app through the stub runtime. The first test reads the chart's series, labels,
 * tooltips and legend after Start and a dispatcher run. The second test queues an exception and a
 * later action, then expects a script error on standard error, Handled set to true and the later
 * action still run.
 */
using System;
using System.IO;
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
        // Each tooltip is expected to be its point's Y value as text, so the fifth point, with Y
        // value 9, has the tooltip "9".
        Assert.Equal(series.Select(p => p.YValue.ToString()), series.Select(p => p.PointTooltip));
        Assert.Equal("Header", chart.DefaultView.ChartLegend.Header);
        Assert.Same(series, chart.DefaultView.ChartLegend.Items.Single());
    }

    [Fact]
    public void UnhandledErrorIsReportedToThePageAndTheAppGoesOn()
    {
        App app = new App();
        bool handled = false, goesOn = false;
        app.UnhandledException += (sender, e) => handled = e.Handled;
        StringWriter console = new StringWriter();
        // Console.SetError swaps standard error for the whole process, so anything else written
        // there while this test runs is captured too.
        Console.SetError(console);
        Deployment.Current.Dispatcher.BeginInvoke(() => throw new Exception("a \"b\"\nc"));
        Deployment.Current.Dispatcher.BeginInvoke(() => goesOn = true);
        Deployment.Current.Dispatcher.Run();
        // The double quotes in the thrown message are expected back as single quotes, the newline
        // is kept, and a stack trace follows after "   at ".
        Assert.StartsWith("Uncaught Error: Unhandled Error in Silverlight Application a 'b'\nc   at ", console.ToString());
        Assert.True(handled && goesOn);
    }
}
