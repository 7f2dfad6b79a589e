/*
 * Gives the shared app, through the Xamarin.Forms dependency service, the SIM card's country code
 * as reported by Android's telephony service.
 */
using Android.Telephony;
using SolraTor.Recon;

[assembly: Xamarin.Forms.Dependency(typeof(SolraTor.Recon.Droid.PhoneNumberService))]
namespace SolraTor.Recon.Droid
{
    /// <summary>
    /// The assembly attribute above registers this class, so DependencyService resolves
    /// IPhoneNumberService to it.
    /// </summary>
    public class PhoneNumberService : IPhoneNumberService
    {
        public string GetSimCountryCode()
        {
            // The SIM's ISO country code, upper-cased.
            return ((TelephonyManager)Android.App.Application.Context.GetSystemService("phone")).SimCountryIso.ToUpper();
        }
    }
}
