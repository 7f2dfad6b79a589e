using System.Net;
using System.Net.Sockets;
using Android.App;
using SolraTor.Recon.Core;
using SolraTor.Recon.Droid;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SolraTor.Recon.Tests;

/// <summary>
/// The app, launched once for the whole run as the device does it, against a server stand-in
/// on a free loopback port; what the stand-ins print is kept in Output.
/// </summary>
static class Phone
{
    public static readonly StringWriter Output = new();
    public static readonly ReconServer.Server Server;
    public static readonly MainActivity Activity;
    public static readonly TabbedPage Tabs;
    public static readonly string Launched;

    static Phone()
    {
        Console.SetOut(Output);
        Host.FilesDir = Directory.CreateTempSubdirectory().FullName;
        ReconCore.ServerUrl = FreeUrl();
        Server = new ReconServer.Server(ReconCore.ServerUrl);
        Activity = (MainActivity)Host.Launch(typeof(MainActivity).Assembly);
        Tabs = (TabbedPage)Xamarin.Forms.Application.Current.MainPage;
        Launched = Said();
    }

    /// <summary>
    /// What the stand-ins printed since the last call.
    /// </summary>
    public static string Said()
    {
        var said = Output.ToString();
        Output.GetStringBuilder().Clear();
        return said;
    }

    /// <summary>
    /// Taps the button with the server out of reach and waits for the error dialog.
    /// </summary>
    public static void TapWithServerDown(Button button)
    {
        var url = ReconCore.ServerUrl;
        ReconCore.ServerUrl = FreeUrl();
        button.Command.Execute(null);
        WaitFor(() => Output.ToString().Contains("(danger.png) Ha ocurrido algún error, intente mas tarde"));
        ReconCore.ServerUrl = url;
    }

    static string FreeUrl()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        return url;
    }

    /// <summary>
    /// Shows tab N (from 1) and returns its visible labels, entries, buttons and lists.
    /// </summary>
    public static List<Element> Show(int tab)
    {
        Tabs.CurrentPage = Tabs.Children[tab - 1];
        return global::Device.Screen.Show(Tabs);
    }

    public static void WaitFor(Func<bool> done)
    {
        for (var i = 0; i < 200 && !done(); i++)
        {
            Thread.Sleep(50);
        }
        Assert.True(done());
    }
}
