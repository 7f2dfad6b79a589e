/*
 * Compiled XAML search page whose constructor builds its controls and binds a SearchViewModel
 * using the shared dialog service.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SolraTor.Recon.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchView : ContentPage
    {
        public SearchView()
        {
            InitializeComponent();
            this.BindingContext = new ViewModels.SearchViewModel(Acr.UserDialogs.UserDialogs.Instance);
        }
    }
}
