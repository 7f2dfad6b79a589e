/*
 * Loads this page's compiled XAML, then binds it to a new report view model that receives the
 * dialog service.
 */
using SolraTor.Recon.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SolraTor.Recon.Services;
using SolraTor.Recon.Core;

namespace SolraTor.Recon.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReportView : ContentPage
    {
        public ReportView()
        {
            InitializeComponent();

            // Each page gets its own view model, but all of them share the static dialog instance.
            this.BindingContext = new ReportViewModel(Acr.UserDialogs.UserDialogs.Instance);
        }
    }
}
