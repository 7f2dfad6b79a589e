/*
 * Replaces the Android renderer for every Xamarin.Forms Entry so that the native EditText centers
 * its text. Control is checked for null because the native view may not exist yet.
 */
using Android.Runtime;
using SolraTor.Recon.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AEntry = Android.Widget.EditText;

[assembly: ExportRenderer(typeof(Entry), typeof(MyEntryRenderer))]
namespace SolraTor.Recon.Droid
{
    public class MyEntryRenderer : EntryRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            if (Control != null)
            {
                Control.Gravity = Android.Views.GravityFlags.Center;
            }

        }
    }
}
