// Stand-in for Acr.UserDialogs, which NuGet does not serve here: each dialog prints what it shows
// on standard output.
using System;
using Splat;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        void ShowLoading(string title);
        void HideLoading();
        void ShowImage(IBitmap image, string message, int timeoutMillis);
    }

    public class UserDialogs : IUserDialogs
    {
        // Null until the first activity calls Init, as on a phone.
        public static IUserDialogs Instance { get; private set; }

        // Whether the loading dialog is up; the device waits for it to close before it shows the screen.
        public static bool IsLoading { get; private set; }

        public static void Init(object activity)
        {
            Instance = new UserDialogs();
        }

        public void ShowLoading(string title)
        {
            IsLoading = true;
            Console.WriteLine("(" + title + ")");
        }

        public void HideLoading()
        {
            IsLoading = false;
        }

        public void ShowImage(IBitmap image, string message, int timeoutMillis)
        {
            Console.WriteLine("(" + image + ") " + message);
        }
    }
}
