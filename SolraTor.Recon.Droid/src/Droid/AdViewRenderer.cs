/*
 * Shows the shared ad control on Android as a Google Mobile Ads banner. When Xamarin.Forms
 * attaches an element and no native control exists yet, the renderer builds the banner, starts an
 * ad request and installs it as its native control.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Gms.Ads;
using SolraTor.Recon.Core;
using SolraTor.Recon.Droid;
using Android.Widget;
using Android.Views;
[assembly: ExportRenderer (typeof(SolraTor.Recon.Core.AdControlView), typeof(AdViewRenderer))]
namespace SolraTor.Recon.Droid
{
	public class AdViewRenderer: ViewRenderer<SolraTor.Recon.Core.AdControlView, AdView>
	{
		AdView adView;
		string adUnitId = string.Empty;
		AdSize adSize = AdSize.SmartBanner;
		AdView CreateNativeAdControl ()
		{
			// Hands back the cached view on later calls, so each renderer makes at most one AdView
			// and one ad request.
			if (adView != null)
				return adView;
			adUnitId = "ca-app-pub-0000000000000000/0000000000";
			adView = new AdView (global::Xamarin.Forms.Forms.Context);
			adView.AdSize = adSize;
			adView.AdUnitId = adUnitId;
			adView.LayoutParameters = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
			adView.LoadAd (new AdRequest.Builder ().Build ());
			return adView;
		}
		protected override void OnElementChanged (ElementChangedEventArgs<SolraTor.Recon.Core.AdControlView> e)
		{
			base.OnElementChanged (e);
			// Control stays null until SetNativeControl runs, so a later element change keeps the
			// existing banner.
			if (Control == null) {
				CreateNativeAdControl ();
				SetNativeControl (adView);
			}
		}
	}
}
