/*
 * A Xamarin.Forms page that creates its HistoryViewModel with the shared dialog service and has it
 * load local rows each time the page appears.
 */
using SolraTor.Recon.ViewModels;
using Acr.UserDialogs;
using Xamarin.Forms;


using Xamarin.Forms.Xaml;

namespace SolraTor.Recon.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryView : ContentPage
    {

        public HistoryView()
        {
            InitializeComponent();
            this.BindingContext = new HistoryViewModel(UserDialogs.Instance);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // If the binding context was replaced by another type, loading is skipped.
            if (!(this.BindingContext is HistoryViewModel viewModel))
                return;

            // Runs on every appearance, so returning to the page reloads the rows.
            viewModel.GetLocalRows();

        }
        
    }
}
