/*
 * Platform contract with one method, GetSimCountryCode, that returns a string.
 */
namespace SolraTor.Recon
{
    public interface IPhoneNumberService
    {
        string GetSimCountryCode();
    }
}
