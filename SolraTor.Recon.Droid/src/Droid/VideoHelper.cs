using SolraTor.Recon;
using Android.Gms.Ads;

[assembly: Xamarin.Forms.Dependency(typeof(SolraTor.Recon.Droid.VideoHelper))]
namespace SolraTor.Recon.Droid
{
    public class VideoHelper : IVideoAdHelper
    {
        public void ShowVideo()
        {
            // Builds a fresh interstitial on each call from the static context that MainActivity
            // sets in OnCreate, and shows it once it has loaded.
            var ad = new InterstitialAd(MainActivity.MainContext);
            ad.AdUnitId = "YOUR_AD_UNIT_ID";
            ad.AdListener = new ShowWhenLoaded(ad);
            ad.LoadAd(new AdRequest.Builder().Build());
        }

        class ShowWhenLoaded : AdListener
        {
            readonly InterstitialAd ad;

            public ShowWhenLoaded(InterstitialAd ad)
            {
                this.ad = ad;
            }

            public override void OnAdLoaded()
            {
                ad.Show();
            }
        }
    }
}
