using Xamarin.Forms;

namespace SolraTor.Recon.Core
{
    /// <summary>
    /// Place of the ad banner; the platform's renderer fills it.
    /// </summary>
    public class AdControlView : View
    {
    }
}
