using SolraTor.Recon.Services;
using SolraTor.Recon.Views;
using Xamarin.Forms;

namespace SolraTor.Recon
{
    public class App : Application
    {
        static ReconDatabase database;

        /// <summary>
        /// The local history, opened on first use in the file that the platform's IFileHelper places.
        /// </summary>
        public static ReconDatabase Database
        {
            get
            {
                return database ?? (database = new ReconDatabase(DependencyService.Get<IFileHelper>().GetLocalFilePath("SolraTorRecon.db3")));
            }
        }

        public App()
        {
            MainPage = new MainView();
        }
    }
}
