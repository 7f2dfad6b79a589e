using SolraTor.Recon;
using SolraTor.Recon.Droid;

[assembly: Xamarin.Forms.Dependency(typeof(CountryHelper))]
namespace SolraTor.Recon.Droid
{
    public class CountryHelper : ICountryHelper
    {
        public string GetCurrentCountryCode()
        {
            // The country of the device's locale, as upper-case ISO code.
            return Java.Util.Locale.Default.Country;
        }
    }
}
