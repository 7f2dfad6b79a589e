/*
 * Backs the search tab: SearchCommand runs SearchPlate on the bound Plate, and the outcome comes
 * back as SearchMessage or as an image dialog. An answered query is saved as an Activity row
 * before the message is set; an unanswered one saves nothing.
 */
using Acr.UserDialogs;
using SolraTor.Recon.Core;
using SolraTor.Recon.Models;
using Splat;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SolraTor.Recon.ViewModels
{
    public class SearchViewModel : BindableObject
    {
        ICommand searchCommand;
        IUserDialogs _dialogs;

        private string _plate;
        public string Plate
        {
            get
            {
                return _plate;
            }
            set
            {
                this._plate = value;
                OnPropertyChanged("Plate");
            }
        }

        private string _searchMessage;
        public string SearchMessage
        {
            get
            {
                return this._searchMessage;
            }
            set
            {
                this._searchMessage = value;
                OnPropertyChanged("SearchMessage");
            }
        }

        public ICommand SearchCommand
        {
            get
            {
                return this.searchCommand;
            }
        }

        public SearchViewModel(IUserDialogs dialogs)
        {
            this._dialogs = dialogs;
            this.searchCommand = new Command(SearchPlate);
        }

        public void SearchPlate()
        {
            // Null and "" both count as missing, but whitespace such as " " passes and is sent to
            // the server.
            if ((Plate ?? "") == "")
            {
                ShowImage("warning.png", "Debe indicar la patente a consultar");
                return;
            }

            // The plate is copied before the worker starts, so editing Plate during the query does
            // not change what is saved or shown.
            string plate = Plate;
            this._dialogs.ShowLoading("Consultando Patente...");

            // The query and the history row are written off the UI thread; the answer comes back
            // through BeginInvokeOnMainThread.
            Task.Run(() =>
            {
                bool? stolen = ReconCore.IsReportedStolen(plate);
                // Example: true gives the stolen text with danger.png, and false gives the other
                // text with good.png; null also picks the second text, but that text is never
                // shown.
                string state = stolen == true ? "Reportado como robado" : "Sin reporte de robo";
                if (stolen != null)
                {
                    // Wait holds the worker until the row is written, so the history has it before
                    // the message appears.
                    App.Database.SaveItemAsync(new Activity { Plate = plate, CreatedOn = DateTime.Now, VehicleState = state, VehicleImage = stolen.Value ? "danger.png" : "good.png" }).Wait();
                }

                Device.BeginInvokeOnMainThread(() =>
                {
                    this._dialogs.HideLoading();

                    if (stolen == null)
                    {
                        ShowImage("danger.png", "Ha ocurrido algún error, intente mas tarde");
                        return;
                    }
                    this.SearchMessage = "Patente " + plate + ": " + state;
                });
            });
        }

        private void ShowImage(string name, string message)
        {
            // The bitmap load is waited on synchronously, which blocks the calling thread until
            // the loader finishes.
            var image = BitmapLoader.Current.LoadFromResource(name, null, null);
            image.Wait();

            this._dialogs.ShowImage(image.Result, message, 2000);
        }
    }
}
