using SolraTor.Recon.ViewModels;
using Xamarin.Forms;
using Xunit;

namespace SolraTor.Recon.Tests;

public class StartTests
{
    [Fact]
    public void LaunchShowsTheThreeTabsAndTheReportConditions()
    {
        Assert.Equal(new[] { "Consultar", "Reportar", "Historial" }, Phone.Tabs.Children.Select(page => page.Title));

        var report = Phone.Show(2);
        Assert.Same(Phone.Tabs.CurrentPage, ((MainViewModel)Phone.Tabs.BindingContext).CurrentTab);
        Assert.Equal("Condiciones del Servicio", ((Label)report[0]).Text);
        Assert.Equal("Acepto las Condiciones", ((Button)report.Last()).Text);
        Assert.DoesNotContain(report, view => view is Entry);
    }
}
