// Stand-in for the phone: it launches the app as a phone does and shows the shown tab as text.
// Commands on standard input: tab N, type N TEXT, tap N, pull (the list's refresh), an empty
// line (show again), quit.
using Acr.UserDialogs;
using Xamarin.Forms;

Android.App.Host.Launch(typeof(SolraTor.Recon.Droid.MainActivity).Assembly);
var tabs = (TabbedPage)Xamarin.Forms.Application.Current.MainPage;
var shown = Device.Screen.Show(tabs);
for (var line = Console.ReadLine(); line != null && line != "quit"; line = Console.ReadLine())
{
    var words = line.Split(' ', 3);
    try
    {
        switch (words[0])
        {
            case "tab":
                tabs.CurrentPage = tabs.Children[int.Parse(words[1]) - 1];
                break;
            case "type":
                ((Entry)shown[int.Parse(words[1]) - 1]).Text = words.Length > 2 ? words[2] : "";
                break;
            case "tap":
                ((Button)shown[int.Parse(words[1]) - 1]).Command.Execute(null);
                break;
            case "pull":
                shown.OfType<ListView>().Single().BeginRefresh();
                break;
        }
    }
    catch (Exception e) when (e is FormatException or ArgumentException or InvalidCastException or InvalidOperationException)
    {
        Console.WriteLine("?");
    }

    // Background work ends with the loading dialog; the view models set their last properties
    // just after closing it, so the screen waits a moment more before it shows.
    while (UserDialogs.IsLoading)
    {
        Thread.Sleep(20);
    }
    Thread.Sleep(100);
    shown = Device.Screen.Show(tabs);
}
