using Android.Telephony;
using SolraTor.Recon;

[assembly: Xamarin.Forms.Dependency(typeof(solrator.recon.droid.PhoneNumberService))]
namespace solrator.recon.droid
{
    public class PhoneNumberService : IPhoneNumberService
    {
        public string GetMyPhoneNumber()
        {
            // The SIM's ISO country code, upper-cased, is returned instead of a phone number.
            return ((TelephonyManager)Android.App.Application.Context.GetSystemService("phone")).SimCountryIso.ToUpper();
        }
    }
}
