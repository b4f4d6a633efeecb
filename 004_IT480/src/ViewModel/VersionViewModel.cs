/*
 * Backs the version dialog. It exposes the software name, the version strings and a "Build" label.
 * Its ShowWindow command opens a password dialog and keeps the outcome in IsPasswordOK.
 */
using IT_480.Common;
using IT_480.Model;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using System;
using System.Windows.Input;

namespace IT_480.ViewModel
{
    public class VersionViewModel : SettingViewModelBase
    {
        /// <summary>
        /// Static, so every dialog instance reads the same SoftwareInformation.
        /// </summary>
        private static SoftwareInformation softInfo = new SoftwareInformation();

        private InteractionRequest<PasswordViewModel> showWindowRequest;
        private bool isPasswordOK;

        public VersionViewModel()
        {
            this.OnOkHandler += this.OnOk;
            this.showWindowRequest = new InteractionRequest<PasswordViewModel>();

            // When the password window closes, its IsPasswordOK result is copied here through
            // SetProperty.
            this.ShowWindow = new DelegateCommand(() =>
            {
                this.showWindowRequest.Raise(
                            new PasswordViewModel(),
                            (n) =>
                            {
                                this.IsPasswordOK = n.IsPasswordOK;
                            });
            });
        }

        public bool IsPasswordOK
        {
            get
            {
                return this.isPasswordOK;
            }
            set
            {
                this.SetProperty(ref this.isPasswordOK, value);
            }
        }

        /// <summary>
        /// Adds a prefix to the informational version, e.g. "1.0" becomes "Build 1.0".
        /// </summary>
        public String AssemblyInformationalVersion
        {
            get { return "Build " + Utility.GetAssemblyInformationalVersion(); }
        }

        public String SoftwareName
        {
            get
            {
                return OemSettingFile.SoftwareName;
            }
        }

        public String Version
        {
            get
            {
                return softInfo.Version;
            }
        }

        public String GZNumber
        {
            get
            {
                return softInfo.GZNumber;
            }
        }
        public IInteractionRequest ShowWindowRequest
        {
            get
            {
                return this.showWindowRequest;
            }
        }

        public ICommand ShowWindow { get; private set; }

        /// <summary>
        /// Registered in the constructor as the OK handler but empty, so OK does nothing in this
        /// class.
        /// </summary>
        private void OnOk(object sender, EventArgs args)
        {
        }
    }
}
