/*
 * Resolves a file name to a full path on Android. Names containing "db3" go under the app's files
 * directory once MainActivity has set its context; other names go under the Personal folder.
 */
using System;
using System.IO;
using SolraTor.Recon;
using SolraTor.Recon.Droid;

[assembly: Xamarin.Forms.Dependency(typeof(FileHelper))]
namespace SolraTor.Recon.Droid
{
    public class FileHelper : IFileHelper
    {
        public string GetLocalFilePath(string filename)
        {
            // The match ignores case and may fall anywhere in the name, so "a.DB3.bak" also
            // matches.
            if (filename.ToLower().Contains("db3") && MainActivity.MainContext != null)
            { 
                return MainActivity.MainContext?.FilesDir + "/" + filename;
            }
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            return Path.Combine(path, filename);
        }
    }
}
