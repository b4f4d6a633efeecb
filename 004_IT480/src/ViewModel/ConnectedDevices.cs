using System.Windows;
using IT_480.Common;
using IT_480.Model;
using IT_480.Properties;

namespace IT_480.ViewModel
{
    /// <summary>
    /// Gets the devices ready for the acquisition and programmer windows, as the monitor does: the
    /// devices of the last scan (or of the settings file) are checked, a search runs when there are
    /// none or when they differ and the user agrees, and the valid ones are opened.
    /// </summary>
    internal static class ConnectedDevices
    {
        /// <summary>False when no device can be used; the user has then been told why.</summary>
        public static bool Open(ViewModelBase owner)
        {
            DeviceManager manager = Manager.DeviceManager;
            if (manager.ValidDevices.Count == 0)
            {
                owner.CallScanDevice();
            }
            else if (!manager.IsDeviceConnected())
            {
                if (!ConfirmSearch(owner))
                {
                    return false;
                }

                owner.CallScanDevice();
            }

            if (manager.ValidDevices.Count == 0)
            {
                owner.MessageBoxError(ErrorManager.Error.NoValideDevice);
                return false;
            }

            foreach (DeviceManager.DeviceChannel channel in manager.ValidDevices)
            {
                ErrorManager.Error error = channel.Device.Open();
                if (error != ErrorManager.Error.NoError)
                {
                    owner.MessageBoxError(error);
                    return false;
                }
            }

            return true;
        }

        /// <summary>A method of its own, so that Open runs where WPF is absent (tests under Mono).</summary>
        private static bool ConfirmSearch(ViewModelBase owner)
        {
            return owner.MessageBoxConfirm(Resources.DifferentDevice) == MessageBoxResult.Yes;
        }
    }
}
