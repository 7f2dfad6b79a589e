/*
 * Platform contract mapping a file name to a path; App passes the history database's name.
 */
namespace SolraTor.Recon
{
    public interface IFileHelper
    {
        string GetLocalFilePath(string filename);
    }
}
