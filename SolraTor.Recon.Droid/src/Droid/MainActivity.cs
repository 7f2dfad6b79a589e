/*
 * Hosts the Xamarin.Forms app on Android and connects a rewarded video ad to shared code. OnCreate
 * publishes the application context through a static property and loads an ad. It then subscribes
 * to ReportViewModel messages that either show the ad or load another. When a reward is earned,
 * "VideoCompleted" is sent back. The subscriptions are made before Forms.Init and LoadApplication,
 * so they exist before the App's pages are built.
 */
using System;

using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

using SolraTor.Recon;
using Xamarin.Forms;
using Android.Gms.Ads.Reward;
using Android.Gms.Ads;
using SolraTor.Recon.ViewModels;


namespace SolraTor.Recon.Droid
{
    [Activity(Label = "SolraTor.Recon", Icon = "@drawable/icon", Theme = "@style/MainTheme", MainLauncher = false, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity, IRewardedVideoAdListener
    {
        InterstitialAd ad;
        IRewardedVideoAd videoAd;
        /// <summary>
        /// Static so that helpers created through the dependency service, which have no activity,
        /// can reach a context. It is null until OnCreate runs.
        /// </summary>
        public static Android.Content.Context MainContext { get; set; }

        protected override void OnCreate(Bundle bundle)
        {
            MainContext = ApplicationContext;

            // Both layouts are set before base.OnCreate, which uses them to build the tab bar and
            // toolbar.
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            base.OnCreate(bundle);

            Acr.UserDialogs.UserDialogs.Init(this);

            videoAd = MobileAds.GetRewardedVideoAdInstance(this);
            
            videoAd.RewardedVideoAdListener = this;
            videoAd.LoadAd("YOUR_AD_UNIT_ID", new AdRequest.Builder().Build());

            MessagingCenter.Subscribe<ReportViewModel>(this, "showVideo", sender =>
            {
                if (videoAd != null)
                {
                    // If no ad has loaded yet, the request is dropped rather than queued.
                    if (videoAd.IsLoaded)
                    {
                        videoAd.Show();
                    }
                }
            });

            MessagingCenter.Subscribe<ReportViewModel>(this, "ReloadAD", sender =>
            {
                if (videoAd != null)
                {
                    videoAd.LoadAd("ca-app-pub-3940256099942544/5224354917", new AdRequest.Builder().Build());
                }
            });

            Forms.Init(this, bundle);
            LoadApplication(new App());
        }

        private void Ad_RewardedVideoAdFailedToLoad(object sender, RewardedVideoAdFailedToLoadEventArgs e)
        {
           
        }

        private void Ad_RewardedVideoAdLoaded(object sender, EventArgs e)
        {

        }

        private void Ad_Rewarded(object sender, RewardedEventArgs e)
        {
            MessagingCenter.Send(new ReportViewModel(), "VideoCompleted");
           
        }

        /// <summary>
        /// Called by the ad SDK when the reward is earned. The new ReportViewModel only serves as
        /// the sender type, so subscribers keyed on ReportViewModel receive the message.
        /// </summary>
        public void OnRewarded(IRewardItem reward)
        {
            MessagingCenter.Send(new ReportViewModel(), "VideoCompleted");
        }

        public void OnRewardedVideoAdClosed()
        {
        }

        public void OnRewardedVideoAdFailedToLoad(int errorCode)
        {
        }

        public void OnRewardedVideoAdLeftApplication()
        {
        }

        public void OnRewardedVideoAdLoaded()
        {
        }

        public void OnRewardedVideoAdOpened()
        {
        }

        public void OnRewardedVideoStarted()
        {
        }
    }
}
