using Android.App;
using Android.OS;

namespace SolraTor.Recon.Droid
{
    /// <summary>
    /// The app's entry on the phone: it starts MainActivity and closes.
    /// </summary>
    [Activity(MainLauncher = true)]
    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            StartActivity(typeof(MainActivity));
            Finish();
        }
    }
}
