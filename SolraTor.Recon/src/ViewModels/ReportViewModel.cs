/*
 * Drives a stolen-vehicle registration form. Accepting the conditions sends "showVideo", and a
 * later "VideoCompleted" message hides the conditions and shows the form. RegisterStolenVehicle
 * requires all four fields and a parseable email, showing a warning image otherwise. It then calls
 * ReconCore.RegisterStolenVehicle on a worker thread with a country number taken from the locale
 * and the SIM. On the main thread it reports the result, and on success it resets the form and
 * sends "ReloadAD".
 */
using Acr.UserDialogs;
using SolraTor.Recon.Core;
using Splat;
using System;
using System.Net.Mail;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SolraTor.Recon.ViewModels
{
    public class ReportViewModel : BindableObject
    {
        /// <summary>
        /// Set only by the constructor that takes dialogs; with the parameterless constructor both
        /// stay null, as does _dialogs.
        /// </summary>
        ICommand acceptCommand, registerCommand;
        IUserDialogs _dialogs;

        private bool _conditionsAreVisible;
        public bool ConditionsAreVisible
        {
            get
            {
                return this._conditionsAreVisible;
            }
            set
            {
                this._conditionsAreVisible = value;
                OnPropertyChanged("ConditionsAreVisible");
            }
        }

        private bool _registerIsVisible;
        public bool RegisterIsVisible
        {
            get
            {
                return this._registerIsVisible;
            }
            set
            {
                this._registerIsVisible = value;
                OnPropertyChanged("RegisterIsVisible");
            }
        }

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

        private string _fullName;
        public string FullName
        {
            get
            {
                return this._fullName;
            }
            set
            {
                this._fullName = value;
                OnPropertyChanged("FullName");
            }
        }

        private string _personalId;
        public string PersonalId
        {
            get
            {
                return this._personalId;
            }
            set
            {
                this._personalId = value;
                OnPropertyChanged("PersonalId");
            }
        }

        private string _email;
        public string Email
        {
            get
            {
                return this._email;
            }
            set
            {
                this._email = value;
                OnPropertyChanged("Email");
            }
        }

        public ICommand AcceptTerms
        {
            get
            {
                return this.acceptCommand;
            }
        }

        public ICommand RegisterVehicle
        {
            get
            {
                return this.registerCommand;
            }
        }

        /// <summary>
        /// Both start empty and stay empty with the parameterless constructor, which makes the
        /// country number 2.
        /// </summary>
        string countryCode = "";
        string phoneCountry = "";

        public ReportViewModel()
        {

        }

        public ReportViewModel(IUserDialogs dialogs)
        {
            // Country is taken from both the device locale and the SIM; either
            // reporting CL counts as Chile.
            countryCode = DependencyService.Get<ICountryHelper>().GetCurrentCountryCode();
            phoneCountry = DependencyService.Get<IPhoneNumberService>().GetSimCountryCode();
            this._dialogs = dialogs;
            this.acceptCommand = new Command(AcceptConditions);
            this.registerCommand = new Command(RegisterStolenVehicle);
            this.RegisterIsVisible = false;
            this.ConditionsAreVisible = true;

            // Only senders of type ReportViewModel reach this handler; it flips the view from the
            // conditions panel to the registration form.
            MessagingCenter.Subscribe<ReportViewModel>(this, "VideoCompleted", (sender) =>
            {
                this.RegisterIsVisible = true;
                this.ConditionsAreVisible = false;
            });

            


        }

        /// <summary>
        /// Sends with this instance as sender and changes no visibility flag itself.
        /// </summary>
        public void AcceptConditions()
        {

            // Accepting the conditions starts the video; the form unlocks through the subscription
            // above.
            MessagingCenter.Send(this, "showVideo");

            
        }

        public void RegisterStolenVehicle()
        {
            // The number is 1 when either code is "CL" and 2 otherwise; for example, locale "AR"
            // with SIM "CL" gives 1.
            int country = 1;
            //chile
            if (this.countryCode == "CL" || this.phoneCountry == "CL")
            {
                country = 1;
            }
            else
            {
                country = 2;
            }

            // Null and empty both count as missing, while whitespace-only text passes. This check
            // also keeps null and empty input out of IsValid, which catches only FormatException.
            if ((Plate ?? "") == "" || (FullName ?? "") == "" || (PersonalId ?? "") == "" || (Email ?? "") == "")
            {
                // LoadFromResource returns a task, and Wait blocks the calling thread until the
                // image is loaded; the image then shows for 2000 ms.
                var image = BitmapLoader.Current.LoadFromResource("warning.png", null, null);
                image.Wait();

                this._dialogs.ShowImage(image.Result, "Todos los campos son requeridos", 2000);
                return;
            }

            if (!IsValid(this.Email))
            {
                var image = BitmapLoader.Current.LoadFromResource("warning.png", null, null);
                image.Wait();

                this._dialogs.ShowImage(image.Result, "Debe indicar una dirección de correo válida", 2000);
                return;
            }

            // The loading dialog stays up until the main-thread callback below hides it.
            this._dialogs.ShowLoading("Registrando Unidad...");

            // The properties are read when the worker runs, not when the command fired.
            Task.Run(() =>
            {
                bool response = ReconCore.RegisterStolenVehicle(country, Plate, FullName, PersonalId, Email);



                // Dialogs and bound properties are touched only on the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    this._dialogs.HideLoading();

                    if (response)
                    {
                        var image = BitmapLoader.Current.LoadFromResource("good.png", null, null);
                        image.Wait();

                        this._dialogs.ShowImage(image.Result, "La Unidad fue registrada, en 48 horas estará disponible en la base de datos", 2000);

                        // This returns to the conditions panel, so the next registration needs the
                        // conditions accepted again and a new "VideoCompleted".
                        this.RegisterIsVisible = false;
                        this.ConditionsAreVisible = true;

                        this.FullName = "";
                        this.Plate = "";
                        this.PersonalId = "";
                        this.Email = "";

                        // Sent with this instance as sender, for subscribers keyed on
                        // ReportViewModel.
                        MessagingCenter.Send(this, "ReloadAD");
                    }
                    else
                    {
                        var image = BitmapLoader.Current.LoadFromResource("danger.png", null, null);
                        image.Wait();

                        this._dialogs.ShowImage(image.Result, "Ha ocurrido algún error, intente mas tarde", 2000);
                    }
                });
            });

            

            
        }

        /// <summary>
        /// Returns true when MailAddress accepts the string; for example, "no-at-sign" throws
        /// FormatException and gives false, while other exception types propagate.
        /// </summary>
        private bool IsValid(string emailaddress)
        {
            try
            {
                new MailAddress(emailaddress);

                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
}
