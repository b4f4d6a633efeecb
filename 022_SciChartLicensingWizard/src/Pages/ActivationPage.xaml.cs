/*
 * View model for the activation page, holding its bindable state (user name, password, serial key,
 * lookup status and commands) in dynamic values that are read and written by string key. The
 * constructor attaches the ActivationUserLookupBehaviour and ActivateDeactivateBehaviour traits
 * and wires BackCommand to the parent MainViewModel. Deactivate and Title are virtual, so a
 * derived view model can change them.
 */
using System;

using SciChart.Charting.Common.Extensions;
using SciChart.Charting.Common.Helpers;
using SciChart.Wpf.UI.Reactive.Observability;

namespace SciChart.LicensingWizard.Pages
{
    public class ActivationPageViewModel : ViewModelWithTraitsBase
    {
        /// <summary>
        /// Kept so that Parent can expose the owning view model that navigation goes through.
        /// </summary>
        private readonly MainViewModel _parent;
        public ActivationPageViewModel(MainViewModel parent)
        {
            _parent = parent;

            WithTrait<ActivationUserLookupBehaviour>();
            WithTrait<ActivateDeactivateBehaviour>();

            // Assigning CurrentPage on the parent is what navigates, and a new HomePageViewModel
            // is built on each press rather than reused.
            this.BackCommand = new ActionCommand(() => { parent.CurrentPage = new HomePageViewModel(parent); });
        }

        /// <summary>
        /// False here; an override returning true marks a page that deactivates instead.
        /// </summary>
        public virtual bool Deactivate { get { return false; } }

        public virtual string Title { get { return "Activate SciChart"; } }

        public ActionCommand BackCommand
        {
            // The getter and setter must use the same key string, or they would read and write
            // different stored values.
            get { return GetDynamicValue<ActionCommand>("BackCommand"); }
            set { SetDynamicValue<ActionCommand>("BackCommand", value); }
        }

        public ActionCommand ActivateCommand
        {
            get { return GetDynamicValue<ActionCommand>("ActivateCommand"); }
            set { SetDynamicValue<ActionCommand>("ActivateCommand", value); }
        }

        public ActionCommand DeactivateCommand
        {
            get { return GetDynamicValue<ActionCommand>("DeactivateCommand"); }
            set { SetDynamicValue<ActionCommand>("DeactivateCommand", value); }
        }

        /// <summary>
        /// Nullable, so null is a third state apart from true and false.
        /// </summary>
        public bool? IsValidUser
        {
            get { return GetDynamicValue<bool?>("IsValidUser"); }
            set { SetDynamicValue<bool?>("IsValidUser", value); }
        }

        public bool HasSerialKey
        {
            get { return GetDynamicValue<bool>("HasSerialKey"); }
            set { SetDynamicValue<bool>("HasSerialKey", value); }
        }

        public string SerialKey
        {
            get { return GetDynamicValue<String>("SerialKey"); }
            set { SetDynamicValue<String>("SerialKey", value); }
        }

        public String UserName
        {
            get { return GetDynamicValue<String>("UserName"); }
            set { SetDynamicValue<String>("UserName", value); }
        }

        public String Password
        {
            get { return GetDynamicValue<String>("Password"); }
            set { SetDynamicValue<String>("Password", value); }
        }

        public String UserLookupInProgressMessage
        {
            get { return GetDynamicValue<String>("UserLookupInProgressMessage"); }
            set { SetDynamicValue<String>("UserLookupInProgressMessage", value); }
        }
        public MainViewModel Parent
        {
            get { return _parent; }
        }
    }
}
