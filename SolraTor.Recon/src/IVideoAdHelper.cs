/*
 * Platform contract with one method, ShowVideo, that takes and returns nothing.
 */
namespace SolraTor.Recon
{
    public interface IVideoAdHelper
    {
        void ShowVideo();
    }
}
