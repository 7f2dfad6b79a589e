/*
 * Loads the stored Activity records from the app's local database into a bindable collection for a
 * history list, with pull-to-refresh state. RefreshCommand runs GetLocalRows, which sets
 * IsRefreshing and shows a loading dialog, reads the rows on a worker thread, then swaps in a new
 * collection and clears both indicators on the main thread. IsRefreshing and LocalRecords raise
 * change notifications so the bound view follows each step.
 */
using Acr.UserDialogs;
using SolraTor.Recon.Models;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SolraTor.Recon.ViewModels
{
    public class HistoryViewModel : BindableObject
    {
        IUserDialogs _dialogs;
        public int Number { get; set; }
        public double SquareRootResult { get; private set; }

        private ObservableCollection<Activity> _localRecords;
        private bool _isRefreshing;

        public ICommand RefreshCommand { private set; get; }
        public ICommand OutputItemCommand { private set; get; }

        public bool IsRefreshing
        {
            get
            {
                return _isRefreshing;
            }
            set
            {
                _isRefreshing = value;
                OnPropertyChanged("IsRefreshing");
            }
        }

        public ObservableCollection<Activity> LocalRecords
        {
            get
            {
                return _localRecords;
            }
            set
            {
                _localRecords = value;
                OnPropertyChanged("LocalRecords");
            }
        }

        public HistoryViewModel(IUserDialogs dialogs)
        {
            _dialogs = dialogs;
            RefreshCommand = new Command(GetLocalRows);
        }

        public void GetLocalRows()
        {
            IsRefreshing = true;
            _dialogs.ShowLoading("Obteniendo Registros...");
            Task.Run(() =>
            {
                // GetItemsAsync returns a task, and Result blocks this worker thread until the
                // rows arrive, so the main thread stays free.
                var localRows = App.Database.GetItemsAsync<Models.Activity>();
                // A new collection is filled off-screen and then assigned whole, so the bound list
                // sees one replacement rather than many additions from a worker thread.
                var records = new ObservableCollection<Models.Activity>();
                foreach (var item in localRows.Result)
                {
                    records.Add(item);
                }
                // The list and the loading dialog are updated on the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    LocalRecords = records;
                    _dialogs.HideLoading();
                    IsRefreshing = false;
                });
            });
            
        }
    }
}
