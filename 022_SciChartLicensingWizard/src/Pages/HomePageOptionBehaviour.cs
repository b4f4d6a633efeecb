/*
 * Drives the home page's choice between manual activation, online activation and deactivation. It
 * builds the Next and Proxy commands, re-evaluates Next whenever a radio option changes, and pings
 * the activation server once to fill IsServerOnline. OnNext navigates by replacing the parent's
 * current page with a new view model for the selected option, passing the parent on so that page
 * can navigate in turn.
 */
using Quasalia.Licensing.Core;
using log4net;
using SciChart.Charting.Common.Helpers;
using SciChart.LicensingWizard.Services;
using SciChart.Wpf.UI.Reactive;
using SciChart.Wpf.UI.Reactive.Observability;
using SciChart.Wpf.UI.Reactive.Async;
using SciChart.Wpf.UI.Reactive.Traits;
using System;
using System.Reactive.Linq;

namespace SciChart.LicensingWizard.Pages
{
    public class HomePageOptionBehaviour : ViewModelTrait<HomePageViewModel>
    {
        private readonly IActivationClientService _activationClient;
        private readonly ISchedulerContext _schedulerContext;

        public HomePageOptionBehaviour(HomePageViewModel target, IActivationClientService activationClient, ISchedulerContext schedulerContext, IActivationClientConfiguration clientConfig) : base(target)
        {
            _activationClient = activationClient;
            _schedulerContext = schedulerContext;
            Target.ServerUrl = clientConfig.Address;
            // Next can run only while at least one of the three options is selected. The
            // subscription below raises CanExecuteChanged so the button picks up each new
            // selection.
            Target.NextCommand = new ActionCommand(OnNext, () => Target.OptionActivate || Target.OptionManual || Target.OptionDeactivate);
            Target.ProxyCommand = new ActionCommand(OnProxySettings);

            // CombineLatest emits whenever any of the three flags changes. Throttling on the
            // dispatcher lets the unset/set pair from switching radio buttons settle, so
            // CanExecute is checked once against the final selection.
            Target.WhenPropertyChanged(x => x.OptionActivate)
                .CombineLatest(Target.WhenPropertyChanged(x => x.OptionManual),
                    Target.WhenPropertyChanged(x => x.OptionDeactivate), 
                    Tuple.Create)
                .Throttle(TimeSpan.FromMilliseconds(10), schedulerContext.Dispatcher)   // Prevent losing value when two RadioButtons are changed
                .Subscribe(_ =>
                {
                    Target.NextCommand.RaiseCanExecuteChanged(); // Force re-evaluation of the Next Command

                }).DisposeWith(this);

            // Ping the server to see if it's alive
            Target.IsPingingServer = true;
            // IsPingingServer is set before the call and cleared on both the success path and the
            // failure path. IsServerOnline stays null until one of those paths runs.
            activationClient.HelloAsync()
                .Then(result =>
                {
                    // A null hello result is treated like a thrown error: the server is marked
                    // offline.
                    Target.IsServerOnline = result != null;
                    Target.IsPingingServer = false;

                })
                .Catch(ex =>
                {
                    Target.IsServerOnline = false;
                    Target.IsPingingServer = false;

                });
        }

        /// <summary>
        /// Navigates to proxy settings by swapping the parent's current page.
        /// </summary>
        private void OnProxySettings()
        {
            Target.Parent.CurrentPage = new ProxySettingsPageViewModel(Target.Parent);
        }

        /// <summary>
        /// Checks run in the order manual, online activation, deactivation, so if several flags
        /// were true the first match wins. With no flag set the method does nothing, and the
        /// command's CanExecute keeps it from running in that case.
        /// </summary>
        public void OnNext()
        {            
            if (Target.OptionManual)
            {
                Target.Parent.CurrentPage = new ManualActivationPageViewModel(Target.Parent);
            }
            else if (Target.OptionActivate)
            {
                Target.Parent.CurrentPage = new ActivationPageViewModel(Target.Parent);
            }
            else if (Target.OptionDeactivate)
            {
                Target.Parent.CurrentPage = new DeactivationPageViewModel(Target.Parent);
            }
        }
    }
}
