// Stand-in for Google Mobile Ads, which cannot be had here: an ad that is shown prints itself on
// standard output. A load succeeds at once, except an interstitial's, which ends a moment later,
// as over a network, and tells its AdListener.
using Android.Content;
using Android.Gms.Ads.Reward;

namespace Android.Gms.Ads
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();

        public override string ToString() => "SMART_BANNER";
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdView : Views.View
    {
        public AdView(Context context)
        {
        }

        public AdSize AdSize { get; set; }
        public string AdUnitId { get; set; }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("(anuncio " + AdSize + " " + AdUnitId + ")");
        }
    }

    public class AdListener
    {
        public virtual void OnAdLoaded()
        {
        }
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(Context context)
        {
        }

        public string AdUnitId { get; set; }
        public AdListener AdListener { get; set; }

        public void LoadAd(AdRequest request)
        {
            // The listener runs on a thread-pool thread about 100 ms later; the real SDK calls
            // AdListener on the main thread.
            Task.Delay(100).ContinueWith(task =>
            {
                loaded = true;
                AdListener?.OnAdLoaded();
            });
        }

        /// <summary>
        /// Unlike the real InterstitialAd, showing here calls the listener for neither opening nor
        /// closing.
        /// </summary>
        public void Show()
        {
            if (loaded)
            {
                Console.WriteLine("(anuncio intersticial " + AdUnitId + ")");
                loaded = false;
            }
        }
    }

    public static class MobileAds
    {
        static readonly RewardedVideoAd video = new RewardedVideoAd();

        public static IRewardedVideoAd GetRewardedVideoAdInstance(Context context) => video;
    }
}

namespace Android.Gms.Ads.Reward
{
    public interface IRewardItem
    {
    }

    public interface IRewardedVideoAdListener
    {
        void OnRewardedVideoAdOpened();
        void OnRewardedVideoStarted();
        void OnRewarded(IRewardItem reward);
        void OnRewardedVideoAdClosed();
    }

    public interface IRewardedVideoAd
    {
        IRewardedVideoAdListener RewardedVideoAdListener { get; set; }
        bool IsLoaded { get; }
        void LoadAd(string adUnitId, AdRequest request);
        void Show();
    }

    class RewardedVideoAd : IRewardedVideoAd, IRewardItem
    {
        string adUnitId;

        public IRewardedVideoAdListener RewardedVideoAdListener { get; set; }
        public bool IsLoaded => adUnitId != null;

        public void LoadAd(string adUnitId, AdRequest request)
        {
            this.adUnitId = adUnitId;
        }

        /// <summary>
        /// Plays a loaded video to its end: the listener hears it open, start, reward and close.
        /// </summary>
        public void Show()
        {
            if (!IsLoaded)
            {
                return;
            }
            Console.WriteLine("(video " + adUnitId + ")");
            adUnitId = null;
            // These callbacks all run inside Show, on the caller's thread; the real SDK sends them
            // over time as the video plays.
            RewardedVideoAdListener.OnRewardedVideoAdOpened();
            RewardedVideoAdListener.OnRewardedVideoStarted();
            RewardedVideoAdListener.OnRewarded(this);
            RewardedVideoAdListener.OnRewardedVideoAdClosed();
        }
    }

    public class RewardedEventArgs : EventArgs
    {
    }

    public class RewardedVideoAdFailedToLoadEventArgs : EventArgs
    {
    }
}
