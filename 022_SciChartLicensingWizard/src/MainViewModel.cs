using System.Windows;
using System.Reactive.Linq;
using Microsoft.Practices.Unity;
using SciChart.LicensingWizard.Pages;
using SciChart.Wpf.UI;
using SciChart.Wpf.UI.Reactive.Async;
using SciChart.Wpf.UI.Reactive.Observability;
using SciChart.Wpf.UI.Reactive.Utils;

namespace SciChart.LicensingWizard
{
    /// <summary>
    /// The main view model used in <see cref="MainWindow"/>. Displays current page and allows navigation between pages
    /// </summary>
    /// <seealso cref="SciChart.Wpf.UI.Reactive.Observability.ViewModelWithTraitsBase" />
    public class MainViewModel : ViewModelWithTraitsBase
    {
        /// <summary>
        /// Constructs an instance of <see cref="MainViewModel"/>
        /// </summary>
        [InjectionConstructor]
        public MainViewModel()
        {
            // The home page is the first page shown and receives this view model as its owner.
            CurrentPage = new HomePageViewModel(this);
        }

        /// <summary>
        /// Gets or sets the currently visible page view model. The previous page is disposed when replaced
        /// </summary>
        public ViewModelWithTraitsBase CurrentPage
        {
            get { return GetDynamicValue<ViewModelWithTraitsBase>("CurrentPage"); }
            set
            {
                // The old page is disposed before the new value is stored. Assigning the page that
                // is already current disposes it and then keeps showing the disposed instance.
                var oldPage = CurrentPage;
                if(oldPage != null) oldPage.Dispose();

                SetDynamicValue<ViewModelWithTraitsBase>("CurrentPage", value);
            }
        }

        public WarningsDialogViewModel MainWarningPopupViewModel
        {
            get { return GetDynamicValue<WarningsDialogViewModel>("MainWarningPopupViewModel"); }
            set
            {
                // This follows the same replace-and-dispose rule as CurrentPage. The previous
                // dialog view model is disposed whenever a new value, including null, is assigned.
                var oldVm = MainWarningPopupViewModel;
                if (oldVm != null) oldVm.Dispose();

                SetDynamicValue<WarningsDialogViewModel>("MainWarningPopupViewModel", value);
            }
        }
        
        /// <summary>
        /// Gets or sets the main busy message. Used in IsBusy indicator on the main page
        /// </summary>
        public string MainBusyMessage
        {
            get { return GetDynamicValue<string>("MainBusyMessage"); }
            set { SetDynamicValue<string>("MainBusyMessage", value); }
        }
    }
}
