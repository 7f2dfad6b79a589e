/*
 * Platform contract for the country lookup; the Android CountryHelper answers with the locale's
 * country.
 */
namespace SolraTor.Recon
{
    public interface ICountryHelper
    {
        string GetCurrentCountryCode();
    }
}
