using Acr.UserDialogs;
using Host = Android.App.Host;
using Android.Gms.Ads;
using Android.Views;
using SolraTor.Recon.Core;
using SolraTor.Recon.Droid;
using SolraTor.Recon.Models;
using SolraTor.Recon.ViewModels;
using SQLite;
using Xamarin.Forms;
using Xunit;

namespace SolraTor.Recon.Tests;

public class JobTests
{
    [Fact]
    public void LaunchShowsTheThreeTabsAndTheReportConditions()
    {
        // Tabs are checked in order, because Phone.Show takes a 1-based index into this list.
        Assert.Equal(new[] { "Consultar", "Reportar", "Historial" }, Phone.Tabs.Children.Select(page => page.Title));

        var report = Phone.Show(2);
        // The main view model's CurrentTab must follow the selected page.
        Assert.Same(Phone.Tabs.CurrentPage, ((MainViewModel)Phone.Tabs.BindingContext).CurrentTab);
        Assert.Equal("Condiciones del Servicio", ((Label)report[0]).Text);
        Assert.Equal("Acepto las Condiciones", ((Button)report.Last()).Text);
        // Before the conditions are accepted the report tab has no input fields.
        Assert.DoesNotContain(report, view => view is Entry);
    }

    [Fact]
    public void SearchAnswersFromTheServerAndKeepsEachAnswerInTheHistory()
    {
        var screen = Phone.Show(1);
        var plate = (Entry)screen[1];
        var search = (Button)screen[2];
        var viewModel = (SearchViewModel)Phone.Tabs.CurrentPage.BindingContext;
        // Rows already in the shared database are counted so that Skip(rows) later leaves only
        // this test's history.
        var rows = App.Database.GetItemsAsync<Activity>().Result.Count;
        // Clears earlier output so the next Said() holds only the empty-plate warning.
        Phone.Said();

        plate.Text = "";
        search.Command.Execute(null);
        Assert.Equal("(warning.png) Debe indicar la patente a consultar", Phone.Said().Trim());

        plate.Text = "zx98765432";
        // Setting "zx98765432" gives "ZX98765": the plate is upper-cased and cut to seven
        // characters.
        Assert.Equal("ZX98765", viewModel.Plate);
        search.Command.Execute(null);
        Phone.WaitFor(() => viewModel.SearchMessage == "Patente ZX98765: Sin reporte de robo");
        // Registering the plate on the server turns the next answer into a stolen report.
        ReconCore.RegisterStolenVehicle(1, "ZX98765", "Ana Díaz", "11111111-1", "ana@correo.cl");
        search.Command.Execute(null);
        Phone.WaitFor(() => viewModel.SearchMessage == "Patente ZX98765: Reportado como robado");
        Assert.Contains(Phone.Show(1), view => (view as Label)?.Text == viewModel.SearchMessage);

        Phone.TapWithServerDown(search);
        var history = App.Database.GetItemsAsync<Activity>().Result.Skip(rows);
        // Two searches answered by the server leave exactly two rows, good.png then danger.png.
        // The search made with the server down adds none.
        Assert.Equal(new[] { "good.png", "danger.png" }, history.Select(row => row.VehicleImage));
    }

    [Fact]
    public void ReportUnlocksAfterTheVideoAndReachesTheServer()
    {
        var video = MobileAds.GetRewardedVideoAdInstance(null);
        ((Button)Phone.Show(2).Last()).Command.Execute(null);
        // Accepting the conditions does not load the video by itself.
        Assert.False(video.IsLoaded);
        var screen = Phone.Show(2);
        var entries = screen.OfType<Entry>().ToArray();
        var report = (Button)screen.Last();
        var reports = Phone.Server.Reports.Count;
        Phone.Said();

        entries[0].Text = "ab12cd345";
        report.Command.Execute(null);
        Assert.Equal("(warning.png) Todos los campos son requeridos", Phone.Said().Trim());
        entries[1].Text = "José Pérez";
        entries[2].Text = "12345678-9";
        entries[3].Text = "jose@";
        report.Command.Execute(null);
        Assert.Equal("(warning.png) Debe indicar una dirección de correo válida", Phone.Said().Trim());
        // Neither invalid form reached the server.
        Assert.Equal(reports, Phone.Server.Reports.Count);

        entries[3].Text = "jose@correo.cl";
        // With the server down, the plate stays normalized ("ab12cd345" becomes "AB12CD3") and the
        // form stays on screen.
        Phone.TapWithServerDown(report);
        Assert.Equal("AB12CD3", entries[0].Text);
        Assert.Contains(Phone.Show(2), view => view == report);

        report.Command.Execute(null);
        // A successful report loads the video, which is what this wait detects.
        Phone.WaitFor(() => video.IsLoaded);
        var sent = Phone.Server.Reports.Last();
        // A Chilean SIM and locale send country "1".
        Assert.Equal(new[] { "1", "AB12CD3", "José Pérez", "12345678-9", "jose@correo.cl" }, new[] { sent["country"], sent["plate"], sent["fullName"], sent["personalId"], sent["email"] });
        Assert.All(entries, entry => Assert.Equal("", entry.Text));
        Assert.Equal("Acepto las Condiciones", ((Button)Phone.Show(2).Last()).Text);

        // An Argentine SIM and locale change the country code to "2". They are set back to Chile
        // before the check so later tests see the usual values.
        Host.SimCountryIso = "ar";
        Host.LocaleCountry = "AR";
        Phone.Said();
        new ReportViewModel(UserDialogs.Instance) { Plate = "AR123", FullName = "Ana", PersonalId = "1", Email = "ana@correo.ar" }.RegisterVehicle.Execute(null);
        Phone.WaitFor(() => Phone.Output.ToString().Contains("(good.png)"));
        Host.SimCountryIso = "cl";
        Host.LocaleCountry = "CL";
        Assert.Equal(new[] { "2", "AR123" }, new[] { Phone.Server.Reports.Last()["country"], Phone.Server.Reports.Last()["plate"] });
    }

    [Fact]
    public void HistoryListsTheRowsOfTheDatabaseFileAndRefreshes()
    {
        var viewModel = (HistoryViewModel)Phone.Tabs.Children[2].BindingContext;
        // Rows are written straight into the app's database file in Host.FilesDir, bypassing
        // App.Database.
        using var file = new SQLiteConnection(Path.Combine(Host.FilesDir, "SolraTorRecon.db3"));
        file.CreateTable<Activity>();
        file.Insert(new Activity { Plate = "HIST001", CreatedOn = DateTime.Now, VehicleState = "Sin reporte de robo", VehicleImage = "good.png" });
        // Switching away and back to the history tab makes it reload. The wait then lets that
        // refresh finish before the screen is read.
        Phone.Show(1);
        Phone.Show(3);
        Phone.WaitFor(() => !viewModel.IsRefreshing);
        Phone.Said();
        Phone.Show(3);
        Assert.Contains("   good.png  HIST001  ", Phone.Said());

        file.Insert(new Activity { Plate = "HIST002", CreatedOn = DateTime.Now, VehicleState = "Reportado como robado", VehicleImage = "danger.png" });
        // A pull-to-refresh on the list must pick up the row inserted after the first load.
        Phone.Show(3).OfType<ListView>().Single().BeginRefresh();
        Phone.WaitFor(() => !viewModel.IsRefreshing);
        Phone.Show(3);
        Assert.Matches(@"danger\.png  HIST002  .*  Reportado como robado", Phone.Said());
    }

    [Fact]
    public void SearchPageLoadsOneSmartBannerAndTheVideoHelperShowsAnInterstitial()
    {
        var banner = (AdViewRenderer)Phone.Activity.Renderers.Single(renderer => renderer.Key is AdControlView).Value;
        Assert.Same(AdSize.SmartBanner, banner.Control.AdSize);
        // The launch output must show exactly one smart banner request.
        Assert.Single(Phone.Launched.Split('\n'), line => line.StartsWith("(anuncio SMART_BANNER"));

        Phone.Said();
        DependencyService.Get<IVideoAdHelper>().ShowVideo();
        // The interstitial is shown asynchronously, so the test polls for its printed line.
        Phone.WaitFor(() => Phone.Output.ToString().StartsWith("(anuncio intersticial"));
    }

    [Fact]
    public void EveryEntryIsCentred()
    {
        Phone.Show(2);
        var entries = Phone.Activity.Renderers.Where(renderer => renderer.Key is Entry).Select(renderer => renderer.Value).ToList();
        Assert.Equal(5, entries.Count);
        // Every Entry renderer created so far must centre its text.
        Assert.All(entries, renderer => Assert.Equal(GravityFlags.Center, ((MyEntryRenderer)renderer).Control.Gravity));
    }
}
