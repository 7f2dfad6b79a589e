/*
 * Holds the pages shown as tabs and the selected one, and notifies bound views when either is
 * replaced.
 */
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace SolraTor.Recon.ViewModels
{
    public class MainViewModel : BindableObject
    {
        private Page currentTab;
        private ObservableCollection<Page> tabs;

        public ObservableCollection<Page> Tabs
        {
            // Created empty on first read, so Tabs is never null.
            get { return tabs ?? (tabs = new ObservableCollection<Page>()); }
            private set
            {
                tabs = value;
                OnPropertyChanged("Tabs");
            }
        }

        public Page CurrentTab
        {
            get
            {
                // Defaults to the first tab on first read; with no tabs yet, the index throws
                // ArgumentOutOfRangeException.
                return currentTab ?? (currentTab = Tabs[0]);
            }
            set
            {
                // navigating to another tab
                currentTab = value;
                OnPropertyChanged("CurrentTab");
            }
        }
    }
}
