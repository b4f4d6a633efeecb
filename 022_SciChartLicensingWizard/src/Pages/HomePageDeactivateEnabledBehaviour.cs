/*
 * Keeps the home page's IsDeactivateEnabled flag in step with server reachability and the
 * license's activation state, and recomputes it whenever either of them changes.
 */
using SciChart.Wpf.UI.Reactive.Traits;
using System;
using System.Reactive.Linq;
using SciChart.Wpf.UI.Reactive;
using SciChart.Wpf.UI.Reactive.Observability;

namespace SciChart.LicensingWizard.Pages
{
    public class HomePageDeactivateEnabledBehaviour : ViewModelTrait<HomePageViewModel>
    {
        public HomePageDeactivateEnabledBehaviour(HomePageViewModel target) : base(target)
        {
            // LicenseInfo is dereferenced here when the trait is constructed, so it must already
            // be assigned at that point.
            target.WhenPropertyChanged(x => x.IsServerOnline).CombineLatest(target.LicenseInfo.WhenPropertyChanged(x => x.IsActivated),
                (o, a) => new { IsServerOnline = o, IsActivated = a })
                .Subscribe(arg =>
                {
                    // IsServerOnline stays null until the ping answers, and null counts as
                    // offline. An activated license whose ping is still pending therefore gives
                    // false.
                    target.IsDeactivateEnabled = arg.IsActivated && (arg.IsServerOnline ?? false);

                }).DisposeWith(this);
        }
    }
}
