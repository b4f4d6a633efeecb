/*
 * Supplies the manual activation page's three commands: generating an activation request to send
 * by email, deactivating offline to produce a deactivation code, and applying license text
 * received in reply. A throttled subscription on serial key, user name and license text refreshes
 * HasLicenseText and the commands' enabled state. Both request actions show a popup on the parent
 * and, once it closes, open a prefilled mailto link. Errors from any command are logged and shown
 * through the parent's Exception property instead of propagating.
 */
using System;
using System.Diagnostics;
using System.Reactive.Linq;
using Quasalia.Licensing.Core;
using log4net;
using SciChart.Charting.Common.Helpers;
using SciChart.Core.Extensions;
using SciChart.LicensingWizard.Services;
using SciChart.Wpf.UI;
using SciChart.Wpf.UI.Reactive;
using SciChart.Wpf.UI.Reactive.Observability;
using SciChart.Wpf.UI.Reactive.Async;
using SciChart.Wpf.UI.Reactive.Traits;
using System.Windows;

namespace SciChart.LicensingWizard.Pages
{
    public class ManualActivationBehaviour : ViewModelTrait<ManualActivationPageViewModel>
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(ManualActivationBehaviour));

        private readonly IActivationClientService _activationClient;

        public ManualActivationBehaviour(ManualActivationPageViewModel target, ISchedulerContext schedulerContext, IActivationClientService activationClient) : base(target)
        {
            _activationClient = activationClient;

            // Deactivation needs HasUsernameSerial and a non-trial client, activation requests
            // need only HasUsernameSerial, and applying needs license text. HasUsernameSerial is
            // read here but never set by this trait.
            Target.RequestDeactivateCodeCommand = new ActionCommand(OnRequestDeactivateCode, () => Target.HasUsernameSerial && !activationClient.IsTrial);
            Target.RequestActivateCodeCommand = new ActionCommand(OnRequestActivateCode, () => Target.HasUsernameSerial);
            Target.ApplyLicenseCommand = new ActionCommand(OnApplyLicense, () => Target.HasLicenseText);
            
            // Fires when any of the three fields changes. The 250 ms throttle on the dispatcher
            // collapses a burst of keystrokes into one refresh, which runs on the UI thread.
            Target.WhenPropertyChanged(x => x.SerialKey)
                .CombineLatest(Target.WhenPropertyChanged(x => x.UserName), Target.WhenPropertyChanged(x => x.LicenseText),
                    Tuple.Create)
                .Throttle(TimeSpan.FromMilliseconds(250), schedulerContext.Dispatcher)
                .Subscribe(_ =>
                {
                    RefreshCommands();

                }).DisposeWith(this);
        }

        private void RefreshCommands()
        {
            // HasLicenseText must be updated before the commands are re-evaluated, because
            // ApplyLicenseCommand's CanExecute reads it.
            Target.HasLicenseText = !string.IsNullOrEmpty(Target.LicenseText);

            Target.RequestDeactivateCodeCommand.RaiseCanExecuteChanged();
            Target.RequestActivateCodeCommand.RaiseCanExecuteChanged();
            Target.ApplyLicenseCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Passes the pasted text to the client, and a successful response goes on to
        /// OnActivationSuccessful. A null or unsuccessful response becomes an error built from
        /// ActivationErrorMessage, which is empty when the response itself is null. An exception
        /// thrown by the client is reported under a different description.
        /// </summary>
        private void OnApplyLicense()
        {
            try
            {
                Log.Info("Applying a license key from Manual Activation page ...");
                var response = _activationClient.ApplyLicense(Target.LicenseText);
                if (response != null && response.Success)
                {
                    OnActivationSuccessful(response,
                                           "ACTIVATION SUCCESSFUL!",
                                           "Congratulations! SciChart has now been activated on this computer!");
                }
                else
                {
                    var ex = new Exception(response != null ? response.ActivationErrorMessage : "");
                    const string message = "Activation failed";
                    Log.Error(message, ex);
                    Target.Parent.Exception = new ExceptionViewModel(message, ex);
                }
            }
            catch (Exception ex)
            {
                const string description = "Error Occurred Manually Applying a License";
                Log.Error(description, ex);
                Target.Parent.Exception = new ExceptionViewModel(description, ex);
            }
        }

        private void OnRequestActivateCode()
        {
            try
            {
                // Inputs are checked in the order user name, password, serial key. The first
                // failure throws into the catch at the bottom, which logs it and shows its message
                // through Parent.Exception.
                if (Target.UserName.IsNullOrEmpty())
                {
                    throw new Exception("The UserName Field cannot be empty. Please double-check this is your www.vendor.example username");
                }

                if (Target.Password.IsNullOrEmpty())
                {
                    throw new Exception("The Password Field cannot be empty. Please double-check this is your www.vendor.example Password");
                    
                }

                Guid temp;
                if (!Guid.TryParse(Target.SerialKey, out temp))
                {
                    var message = "The SerialKey {0} is not a valid GUID. Please ensure that you have typed in the correct serial key from your License Certificate Email";
                    // The log line puts a mask in place of the serial key, while the exception the
                    // user sees contains the key exactly as typed.
                    Log.ErrorFormat(message, "xxxxxxx");
                    throw new Exception(string.Format(message, Target.SerialKey));
                }
                        
                var licenseText = _activationClient.GetRequestString(Target.SerialKey, Target.UserName, Target.Password);
                // The request string goes onto the clipboard before the popup tells the user it is
                // there.
                System.Windows.Clipboard.SetText(licenseText);                
                Log.Info("Manual activation request string generated... ");

                Target.Parent.MainWarningPopupViewModel = new WarningsDialogViewModel(WarningDialogResult.Ok, new[]
                {
                    "We have generated a License Request for your Username, Password and Serial Key and placed it in your clipboard.",
                    "When you click OK you should get a draft email window containing the request.  Just send that email.",
                    "If not, or if you need to use a different email client, create an email to sales@vendor.example with subject line 'ACTIVATION REQUEST' and paste into the body."
                })
                { Title = "ACTIVATION REQUEST" };

                // Whatever result the popup returns, it is closed and a mailto link is built with
                // the request code URI-escaped into the body. If starting that link throws, a
                // message box asks the user to send the email by hand.
                Target.Parent.MainWarningPopupViewModel.ResultObservable().Subscribe(dialogResult =>
                {
                    Target.Parent.MainWarningPopupViewModel = null;
                    
                    string email = @"mailto:sales@vendor.example?subject=ACTIVATION REQUEST&body=" + Uri.EscapeDataString(String.Format("Dear Support, \r\nPlease can you send me a Manual Activation code? \r\nMy Request code is {0}. \r\nThank you!", licenseText));
                    try
                    {
                        Process.Start(email);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(
                            @"We have not detected an email client on your PC!
Please email sales@vendor.example with the contents of your clipboard
Please use the subject line 'Manual Activation'");
                    }
                });
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred generate a manual activation code", ex);
                Target.Parent.Exception = new ExceptionViewModel(ex);
            }
        }

        private void OnRequestDeactivateCode()
        {
            try
            {
                // The deactivation code replaces LicenseText. That also triggers the throttled
                // command refresh, and the same text is later read into the email body. If this
                // call throws, no popup is shown and only the error appears.
                Target.LicenseText = _activationClient.DeactivateManually(Target.UserName, Target.Password);
                Target.Parent.MainWarningPopupViewModel = new WarningsDialogViewModel(WarningDialogResult.Ok, new[]
                {
                    "SciChart has been succesfully Deactivated on your PC.",
                    "Please paste the DEACTIVATION Code into an email to support@vendor.example so we can update our database"
                })
                { Title = "DEACTIVATION REQUEST" };

                Target.Parent.MainWarningPopupViewModel.ResultObservable().Subscribe(dialogResult =>
                {
                    Target.Parent.MainWarningPopupViewModel = null;

                    // LicenseText is read when the popup closes, not captured in advance.
                    string email = @"mailto:support@vendor.example?subject=Manual Deactivation Request&body=" + Uri.EscapeDataString(String.Format("Dear support, \r\nI have Deactivated SciChart on my PC. Please update your database. \r\nMy Request code is {0}. \r\nThank you!", Target.LicenseText));
                    try
                    {
                        Process.Start(email);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(
                            @"We have not detected an email client on your PC!
Please email sales@vendor.example with the contents of your clipboard
Please use the subject line 'Manual Deactivation'");
                    }
                });
            }
            catch (Exception ex)
            {
                Log.Error("Error occurred generate a manual deactivation code", ex);
                Target.Parent.Exception = new ExceptionViewModel(ex);
            }
        }

        /// <summary>
        /// Opens a thank-you page in the browser, ignoring any failure, then clears the busy
        /// message and shows a success popup. Dismissing that popup closes it and runs the page's
        /// BackCommand.
        /// </summary>
        private void OnActivationSuccessful(ActivationResponse response, string dialogTitle, string dialogMessage)
        {
            try
            {
                Process.Start("http://www.vendor.example/thank-you-for-activating");
            }
            catch {}

            Log.Info(dialogTitle + " " + dialogMessage);
            Target.Parent.MainBusyMessage = null;

            Target.Parent.MainWarningPopupViewModel = new WarningsDialogViewModel(WarningDialogResult.Ok, new[]{dialogMessage}) { Title = dialogTitle };
            // Unlike the request popups, this subscription is tied to the trait's lifetime through
            // DisposeWith.
            Target.Parent.MainWarningPopupViewModel.ResultObservable()
                .Subscribe(_ =>
                {
                    Target.Parent.MainWarningPopupViewModel = null;
                    Target.BackCommand.Execute(null);

                }).DisposeWith(this); 
        }
    }
}
