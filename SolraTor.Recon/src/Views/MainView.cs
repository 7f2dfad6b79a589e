/*
 * Builds the tabbed page: three tabs go into MainViewModel.Tabs and then become children in that
 * order. The view model is the binding context, and its CurrentTab is set on each tab change but
 * not at construction.
 */
using SolraTor.Recon.ViewModels;
using Xamarin.Forms;

namespace SolraTor.Recon.Views
{
    public class MainView : TabbedPage
    {
        public MainView()
        {
            var viewModel = new MainViewModel();
            viewModel.Tabs.Add(new SearchView { Title = "Consultar" });
            viewModel.Tabs.Add(new ReportView { Title = "Reportar" });
            viewModel.Tabs.Add(new HistoryView { Title = "Historial" });
            foreach (var tab in viewModel.Tabs)
            {
                Children.Add(tab);
            }

            this.BindingContext = viewModel;
            CurrentPageChanged += (sender, e) => viewModel.CurrentTab = CurrentPage;
        }
    }
}
