/*
 * Drives the Activate and Deactivate buttons of the activation page, attached as a trait to its
 * view model. The constructor installs both commands and watches the lookup message, serial key,
 * password and user name. On each change it recomputes whether a valid serial is present and
 * re-queries the commands on the UI dispatcher. Each command shows a busy message, calls the
 * activation client asynchronously and handles the reply on the dispatcher. Success opens a
 * thank-you page and shows a dialog that navigates back when closed; any failure goes through
 * OnQueryError, which clears the busy and lookup messages and shows the error.
 */
using System;
using System.Reactive.Linq;
using Quasalia.Licensing.Core;
using log4net;
using SciChart.Charting.Common.Extensions;
using SciChart.LicensingWizard.Services;
using SciChart.Wpf.UI;
using SciChart.Wpf.UI.Reactive;
using SciChart.Wpf.UI.Reactive.Async;
using SciChart.Wpf.UI.Reactive.Extensions;
using SciChart.Wpf.UI.Reactive.Observability;
using SciChart.Wpf.UI.Reactive.Traits;
using ActionCommand = SciChart.Charting.Common.Helpers.ActionCommand;

namespace SciChart.LicensingWizard.Pages
{
    public class ActivateDeactivateBehaviour : ViewModelTrait<ActivationPageViewModel>
    {
        public const string ActivateUrl = "http://www.vendor.example/thank-you-for-activating";
        public const string DeactivateUrl = "http://www.vendor.example/thank-you-for-deactivating";
        private static readonly ILog Log = LogManager.GetLogger(typeof(ActivateDeactivateBehaviour));

        private readonly IActivationClientService _activationClient;
        private readonly ISchedulerContext _schedulerContext;

        public ActivateDeactivateBehaviour(ActivationPageViewModel target, IActivationClientService activationClient, ISchedulerContext schedulerContext)
            : base(target)
        {
            _activationClient = activationClient;
            _schedulerContext = schedulerContext;

            target.ActivateCommand = new ActionCommand(OnActivate, CanActivate);
            target.DeactivateCommand = new ActionCommand(OnDeactivate, CanDeactivate);

            // Wire up CanActivate/CanDeactivate functions
            target
                .WhenPropertyChanged(x => x.UserLookupInProgressMessage)
                .CombineLatest(target.WhenPropertyChanged(x => x.SerialKey), target.WhenPropertyChanged(x => x.Password), target.WhenPropertyChanged(x => x.UserName), Tuple.Create)
                .ObserveOn(schedulerContext.Dispatcher)
                .Subscribe(_ =>
                {
                    // CombineLatest emits only after all four properties have produced a value,
                    // then on every later change. ObserveOn moves the refresh to the dispatcher
                    // because the user lookup can set UserLookupInProgressMessage from its
                    // throttle's scheduler, and command notifications must be raised on the UI
                    // thread.
                    RefreshCommands();
                }).DisposeWith(this);
        }

        private bool CanActivate()
        {
            // IsValidUser is nullable and is null while no lookup result exists, so only a
            // confirmed account (true) enables the command. Activation also needs no lookup in
            // progress and a serial that RefreshCommands parsed as a GUID.
            return Target.UserLookupInProgressMessage == null && Target.IsValidUser == true && Target.HasSerialKey;
        }

        private bool CanDeactivate()
        {
            // Deactivation needs only a finished, successful user lookup; the serial key is not
            // checked.
            return Target.UserLookupInProgressMessage == null && Target.IsValidUser == true;
        }

        private void OnActivate()
        {
            try
            {
                // OnActivationSuccessful or OnQueryError clears this busy message on every
                // outcome.
                Target.Parent.MainBusyMessage = "Activating Remotely...";
                Log.Info("Beginning activation procedure ...");
                // Perform Activate Async then update Native UI via dispatcher
                _activationClient.ActivateAsync(Target.SerialKey, Target.UserName, Target.Password)
                    .Then(response =>
                    {
                        // Then runs this callback on the dispatcher, so UI properties can be set
                        // directly. A null response counts as a failure.
                        if (response != null && response.Success)
                        {
                            // A response marked successful is still reported as a failure when the
                            // client reports IsTrial, and then no success dialog or browser page
                            // is shown.
                            if(_activationClient.IsTrial)
                            {
                                OnQueryError("Activation failed", new Exception("Activation has failed as the support expiry date of your license is later than the build date of this SciChart version.\r\n\r\nPlease activate an earlier version of SciChart which was released before your support expiry date."));
                                return;
                            }

                            OnActivationSuccessful(wasActivate:true, response:response, dialogTitle:"ACTIVATION SUCCESSFUL!", dialogMessage: "Congratulations! SciChart has now been activated on this computer!");
                            return;
                        }

                        OnQueryError("Activation failed", new Exception(response != null ? response.ActivationErrorMessage : ""));
                    }, _schedulerContext.Dispatcher)
                    .Catch((AggregateException ex) =>
                    {
                        // Failures of the asynchronous call arrive here as an AggregateException.
                        // The outer catch handles only exceptions thrown while starting the call.
                        OnQueryError("An error occurred trying to Activate SciChart", ex);
                    }, null);
            }
            catch (Exception ex)
            {
                OnQueryError("An error occurred trying to Activate SciChart", ex);
            }
        }

        private void OnActivationSuccessful(bool wasActivate, ActivationResponse response, string dialogTitle, string dialogMessage)
        {
            Target.Parent.MainBusyMessage = null;

            try
            {
                // Opens the thank-you page with the system's default handler. Any failure is
                // ignored, so the success dialog still appears.
                System.Diagnostics.Process.Start(wasActivate ? ActivateUrl : DeactivateUrl);
            }
            catch { }

            Target.Parent.MainWarningPopupViewModel = new WarningsDialogViewModel(WarningDialogResult.Ok, dialogMessage) { Title = dialogTitle };

            // When the dialog returns its result, the popup is removed and BackCommand leaves the
            // activation page. The subscription lasts as long as this trait.
            Target.Parent.MainWarningPopupViewModel.ResultObservable()
                .Subscribe(_ =>
                {
                    Target.Parent.MainWarningPopupViewModel = null;
                    Target.BackCommand.Execute(null);
                }).DisposeWith(this);
        }

        private void OnQueryError(string message, Exception exception)
        {
            // Clearing the lookup message fires the property change that re-runs RefreshCommands,
            // so the buttons can re-enable.
            Target.Parent.Exception = new ExceptionViewModel(message, exception);
            Target.Parent.MainBusyMessage = null;
            Target.UserLookupInProgressMessage = null;

            Log.Error(message, exception);
        }

        private void OnDeactivate()
        {
            try
            {
                Target.Parent.MainBusyMessage = "Deactivating Remotely...";
                // Perform Deactivate Async then update Native UI via dispatcher
                _activationClient.DeactivateAsync(Target.UserName, Target.Password)
                    .Then(response =>
                    {
                        if (response != null && response.Success)
                        {
                            OnActivationSuccessful(wasActivate: false, response: response, dialogTitle: "DEACTIVATION SUCCESSFUL", dialogMessage: "SciChart has now been deactivated on this computer.");
                            return;
                        }

                        OnQueryError("Deactivation failed", new Exception(response != null ? response.ActivationErrorMessage : ""));
                    }, _schedulerContext.Dispatcher)
                    .Catch((AggregateException ex) =>
                    {
                        OnQueryError("An error occurred trying to Activate SciChart", ex);
                    }, null);
            }
            catch (Exception ex)
            {
                OnQueryError("An error occurred trying to Activate SciChart", ex);
            }
        }

        private void RefreshCommands()
        {
            Guid guid;
            // A null serial becomes empty, which fails to parse, so HasSerialKey is false.
            var candidateSerial = Target.SerialKey ?? string.Empty;
            candidateSerial = candidateSerial.Replace('‐', '-').Trim(); // unicode hyphen ‐ replaced with regular -
            // Example: " 01234567-89ab-cdef-0123-456789abcdef " is trimmed and parses, giving
            // true; "ABC-123" gives false. HasSerialKey must be set before the commands are
            // re-queried because CanActivate reads it.
            Target.HasSerialKey = Guid.TryParse(candidateSerial, out guid);

            Target.ActivateCommand.RaiseCanExecuteChanged();
            Target.DeactivateCommand.RaiseCanExecuteChanged();
        }
    }
}
