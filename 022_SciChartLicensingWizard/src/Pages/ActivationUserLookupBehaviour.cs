/*
 * Checks the entered user name and password against the activation service as the user types, and
 * records whether the account is valid on the activation page view model. While both fields are
 * non-empty it shows a progress message, waits for a second of quiet and then starts a lookup. An
 * empty field clears the lookup state instead. ProcessResponse turns each result into IsValidUser
 * and clears the progress message, and ActivateDeactivateBehaviour watches both to enable its
 * commands.
 */
using System;
using System.Reactive.Linq;
using Quasalia.Licensing.Core;
using log4net;
using SciChart.Charting.Common.Extensions;
using SciChart.LicensingWizard.Services;
using SciChart.Wpf.UI.Reactive;
using SciChart.Wpf.UI.Reactive.Async;
using SciChart.Wpf.UI.Reactive.Extensions;
using SciChart.Wpf.UI.Reactive.Observability;
using SciChart.Wpf.UI.Reactive.Traits;

namespace SciChart.LicensingWizard.Pages
{
    public class ActivationUserLookupBehaviour : ViewModelTrait<ActivationPageViewModel>
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(ActivationUserLookupBehaviour));
        private readonly IActivationClientService _activationClient;

        public ActivationUserLookupBehaviour(ActivationPageViewModel target, IActivationClientService activationClient, ISchedulerContext schedulerContext)
            : base(target)
        {
            _activationClient = activationClient;

            // Both subscriptions below share this pair. CombineLatest emits only once both
            // properties have a value.
            var queryCriteriaObservable = target
                .WhenPropertyChanged(x => x.UserName)
                .CombineLatest(target.WhenPropertyChanged(x => x.Password), Tuple.Create);

            // The first message appears on every change. Throttle then passes a pair only after
            // 1000 ms with no further change, so quickly typing "abc" starts one lookup rather
            // than three.
            queryCriteriaObservable.Where(t => (!string.IsNullOrEmpty(t.Item1) && !string.IsNullOrEmpty(t.Item2)))
                .Do(_ => Target.UserLookupInProgressMessage = "Verifying Your Account ...")
                .Throttle(TimeSpan.FromMilliseconds(1000), schedulerContext.Default)
                .Do(_ => Target.UserLookupInProgressMessage = "Just a moment! ...")
                .Select(
                    tpl =>
                    {
                        Log.Info("Performing user lookup on username=" + tpl.Item1);
                        // Each lookup is wrapped so that failures arrive as ExceptionOrResult
                        // values. Switch drops an earlier lookup's result once a newer one starts.
                        return _activationClient.LookupUser(tpl.Item1, tpl.Item2).ToObservableEx();
                    }).Switch()
                .Subscribe(ProcessResponse).DisposeWith(this);

            // Clear lookup state if no username/password
            queryCriteriaObservable.Where(t => string.IsNullOrEmpty(t.Item1) || string.IsNullOrEmpty(t.Item2))
                .Subscribe(_ =>
                {
                    // A null IsValidUser disables both activation commands until a new lookup
                    // succeeds.
                    Target.UserLookupInProgressMessage = null;
                    Target.IsValidUser = null;
                }).DisposeWith(this);
        }

        public void ProcessResponse(ExceptionOrResult<LookupUserResponse> response)
        {
            try
            {
                if (response.IsFaulted)
                {
                    OnQueryError(response.Exception);
                }
                else
                {
                    Target.IsValidUser = response.Result.HasUserAccount;
                    Log.InfoFormat(".. User lookup complete: you are {0} vendor.example user", Target.IsValidUser == true ? "a valid" : "an invalid");
                }
            }
            catch (Exception ex)
            {
                // An exception while reading the result is reported the same way as a faulted
                // lookup.
                OnQueryError(ex);
            }
            finally
            {
                // This runs on success, failure and exception alike, so the progress message is
                // cleared after every response.
                Target.UserLookupInProgressMessage = null;
            }
        }

        private void OnQueryError(Exception exception)
        {
            var message = "An error occurred looking up your user account";

            Log.Error(message, exception);
            Target.Parent.Exception = new ExceptionViewModel(message, exception);
        }
    }
}
