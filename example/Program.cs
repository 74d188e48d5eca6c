// Does the Silverlight plug-in's part: starts App, runs its queued work, prints what its page shows, and ends it.
using System;
using System.Windows;
using System.Windows.Controls;
using SilverlightApplication8;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Charting;

App app = new App();
app.Start();
Deployment.Current.Dispatcher.Run();
RadChart chart = (RadChart)((Grid)((UserControl)app.RootVisual).Content).Children[0];
Console.WriteLine("Legend: " + chart.DefaultView.ChartLegend.Header);
foreach (DataSeries item in chart.DefaultView.ChartLegend.Items)
    Console.WriteLine("  " + item.Definition.GetType().Name);
foreach (DataSeries series in chart.DefaultView.ChartArea.DataSeries)
    foreach (DataPoint point in series)
        Console.WriteLine(point.Label + ": " + point.YValue + " (tooltip " + point.PointTooltip + ")");
app.Stop();
