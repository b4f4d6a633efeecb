namespace IT_480.Model
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using static IT_480.Model.ErrorManager;

    /// <summary>
    /// This class manages information, status, number, and error status etc of all connected devices, 
    /// and implements events when device errors occur.
    /// </summary>
    public class DeviceManager
    {
        /// <summary>
        /// Device control list.
        /// </summary>
        private ObservableCollection<DeviceChannel> devices = new ObservableCollection<DeviceChannel>();

        /// <summary>
        /// Delegate method of ScanMultiError event
        /// </summary>
        /// <param name="errorType">Error code</param>
        /// <param name="portList">Port name</param>
        public delegate void ScanMultiMessageBoxErrorHandler(Error errorType, List<string> portList);

        /// <summary>
        /// Delegate method of ScanError event
        /// </summary>
        /// <param name="errorType">Error code</param>
        public delegate void ScanMessageBoxErrorHandler(Error errorType);

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceManager"/> class.
        /// </summary>
        public DeviceManager()
        {
        }

        /// <summary>
        /// Occurs when scanning was succeeded, but multiple errors at occurred on registering.
        /// </summary>
        public event ScanMultiMessageBoxErrorHandler ScanMultiMessageBoxError;

        /// <summary>
        /// Occurs when scanning port was failed.
        /// </summary>
        public event ScanMessageBoxErrorHandler ScanMessageBoxError;

        /// <summary>
        /// Gets or sets the device ID and port name of the device currently connecting.
        /// </summary>
        public ObservableCollection<DeviceChannel> Devices
        {
            get
            {
                return this.devices;
            }

            set
            {
                if (this.devices != value)
                {
                    this.devices = value;
                }
            }
        }

        /// <summary>
        /// Gets devices that are valid
        /// </summary>
        public List<DeviceChannel> ValidDevices
        {
            get
            {
                return this.Devices.Where(n => n.IsEnable == true).ToList();
            }
        }

        /// <summary>
        /// Displays a message window in order to inform errors.
        /// </summary>
        /// <param name="errorType">Error code</param>
        /// <param name="portList">Port name</param>
        public void ShowMessageBoxError(Error errorType, List<string> portList)
        {
            if (errorType != Error.NoError)
            {
                this.ScanMultiMessageBoxError?.Invoke(errorType, portList);
            }
        }

        /// <summary>
        /// Displays a message window in order to inform errors.
        /// </summary>
        /// <param name="errorType">Error code</param>
        public void ShowMessageBoxError(Error errorType)
        {
            if (errorType != Error.NoError)
            {
                this.ScanMessageBoxError?.Invoke(errorType);
            }
        }

        /// <summary>
        /// Searches connected devices and generates a device table in which found devices are registered.
        /// </summary>
        /// <param name="error">Error code</param>
        /// <returns>Returns the error generated when setting is not matched or scanning port was failed.</returns>
        public List<string> ScanAllDevice(out Error error)
        {
            // Stays ZeroDevice only when the scan finds no port, so an empty scan reports "no
            // device" rather than success. After any loop pass it holds that device's last result,
            // which is NoError when the last port passed every check.
            Error err_common = Error.ZeroDevice;

            // Clear device table registered with the device manager.
            this.RemoveAllDevice();

            // Ports come back already open, so each port that fails a check below is closed after
            // the loop rather than inside it.
            List<ComInfo> comInfo = Device.ScanAllDevice();
            List<ComInfo> errPort = new List<ComInfo>();
            List<string> errCode = new List<string>();

            // Set device ID to device table.
            foreach (ComInfo port in comInfo)
            {
                // Each check below records the port and a code, then skips to the next port. Only
                // a port that passes all six checks is added to the table.
                Device device = new Device(port);

                // Get the device information.
                DevInfo devInfo = new DevInfo();
                err_common = device.GetDeviceSetting(ref devInfo);
                if (err_common == Error.NoError)
                {
                    device.DevInfo = devInfo;
                }
                else
                {
                    errPort.Add(port);
                    // errPort and errCode are filled in step so the Zip further down pairs each
                    // port with its own code.
                    errCode.Add(((int)Error.ScanErrorSettings).ToString());
                    continue;
                }

                double max = 0;
                double min = 0;
                double alOutMax = 0;
                double alOutMin = 0;
                double alOutDiff = 0;

                // Get the Settings limit.
                err_common = device.GetTempLimit(out max, out min, out alOutMax, out alOutMin, out alOutDiff);
                if (err_common == Error.NoError)
                {
                    device.UpperLimit = max;
                    device.LowerLimit = min;
                    device.AnalogLowerLimit = alOutMin;
                    device.AnalogUpperLimit = alOutMax;
                    device.AnalogDifference = alOutDiff;
                }
                else
                {
                    errPort.Add(port);
                    errCode.Add(((int)Error.ScanErrorLimit).ToString());
                    continue;
                }

                // Get the GZ coefficient.
                string gz = string.Empty;
                err_common = device.GetGzNo(ref gz);
                if (err_common == Error.NoError)
                {
                    device.GzNo = gz;
                }
                else
                {
                    errPort.Add(port);
                    errCode.Add(((int)Error.ScanErrorGZ).ToString());
                    continue;
                }

                // Get the device version.
                string ver = string.Empty;
                err_common = device.GetVersion(ref ver);
                if (err_common == Error.NoError)
                {
                    device.FirmWareVer = ver;
                }
                else
                {
                    errPort.Add(port);
                    errCode.Add(((int)Error.ScanErrorVer).ToString());
                    continue;
                }

                // Get the device model.
                string model = string.Empty;
                err_common = device.GetModel(ref model);
                if (err_common == Error.NoError)
                {
                    device.DevInfo.Model = model;
                }
                else
                {
                    errPort.Add(port);
                    errCode.Add(((int)Error.ScanErrorModel).ToString());
                    continue;
                }

                // Get the device flag.
                IEnumerable<Error> errList = new List<Error>();
                long errFlag = 0;

                // A device can answer the query successfully and still report raised flags; both
                // cases are recorded as a flag error.
                err_common = device.GetError(ref errList, ref errFlag);

                if (err_common == Error.NoError)
                {
                    // There should be no errors in device flag.
                    if (errList.Count() > 0)
                    {
                        errPort.Add(port);
                        // Adds the raw flag as ten hex digits, so a flag of 0x100000000 is
                        // reported as "307:0100000000".
                        errCode.Add(((int)Error.ScanErrorFlag).ToString() + ":" + errFlag.ToString("X10"));
                        continue;
                    }
                }
                else
                {
                   errPort.Add(port);
                   errCode.Add(((int)Error.ScanErrorFlag).ToString());
                   continue;
                }

                // Add to the device table.
                Devices.Add(new DeviceChannel(-1, device,true));
            }

            // Sort by id.
            Devices = this.SortbyID(Devices);

            // Number the channels from top of device table.
            int channel = 1;
            // Numbers follow the sorted order, so the same set of IDs gets the same channel
            // numbers on every scan.
            foreach (DeviceChannel dev in Devices)
            {
                dev.Ch = channel;
                channel++;
            }

            // Any single failed port turns the overall result into DeviceScanFailed, even when
            // other devices registered.
            if (errPort.Count > 0)
            {
                // Specify 308 as a common scanning error and display this erroe code in warning display window.
                err_common = Error.DeviceScanFailed;

                // Disconnect connection of device where error has occurred.
                foreach (ComInfo port in errPort)
                {
                    port.AccessPort.Close();
                }
            }

            // Output of error code
            error = err_common;

            // Make error message proper for sending to display window.
            List<string> errMessages = errPort.Zip(errCode, (port, err) => port.PortName + "[" + err + "]").ToList();

            // Display warning.
            this.ShowMessageBoxError(error, errMessages);

            // When detecting more than the specified number of devices, perform the specified processes on devices in excess.
            if (Devices.Count > 8)
            {
                // Delegate the "Display warning".
                this.ShowMessageBoxError(Error.ConnectionLimitExceeded);

                while (Devices.Count > 8)
                {
                    // Disconnect excess devices.
                    Devices.Last().Device.Close();

                    // Remove excess devices from the device table
                    Devices.Remove(Devices.Last());
                }
            }

            // Return Portname[ErrorID] list
            return errMessages;
        }

        /// <summary>
        /// Clears the device table.
        /// </summary>
        public void RemoveAllDevice()
        {
            foreach (DeviceChannel device in this.Devices)
            {
                device.Device.Close();
            }

            this.Devices.Clear();
        }

        /// <summary>
        /// Removes error devices from the device table.
        /// </summary>
        public void RemoveErrorDevice()
        {
            // Runs from the end so that RemoveAt does not shift the indexes still to be visited.
            for (int index = this.Devices.Count - 1; index >= 0; index--)
            {
                if (this.Devices[index].HasError)
                {
                    this.Devices[index].Device.Close();
                    this.Devices.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Determines exact match of the device information.
        /// </summary>
        /// <returns>If the combination of the port name and device ID is exactly the same as the device table, returns true.</returns>
        public bool IsDeviceConnected()
        {
            foreach (DeviceChannel device in this.Devices)
            {
                // A new Device is built on each stored port and queried again, so the comparison
                // uses fresh answers rather than cached values.
                Device dev = new Device(device.Device.ComInfo);

                DevInfo devInfo = new DevInfo();
                dev.Open();
                
                Error errorResult = dev.GetDeviceSetting(ref devInfo);
                if (errorResult == Error.NoError)
                {
                    string model = string.Empty;
                    errorResult = dev.GetModel(ref model);
                    if (errorResult == Error.NoError)
                    {
                        devInfo.Model = model;
                    }
                }

                // A failure in either the settings read or the model read counts as "not
                // connected", and the check stops at the first device that fails.
                if (errorResult != Error.NoError)
                {
                    return false;
                }

                // Devices is empty after a scan that found nothing, and this method then returns
                // true.
                if (device.Device.DevInfo.IsSame(devInfo) == false)    
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Sort device table.
        /// </summary>
        /// <param name="device">Device Information</param>
        /// <returns>Returns device information in the collection after sorting.</returns>
        private ObservableCollection<DeviceChannel> SortbyID(ObservableCollection<DeviceChannel> device)
        {
            List<DeviceChannel> sortedList = device.ToList();

            sortedList.Sort((a, b) =>
            {
                // Skips the common prefix and then compares the remaining parts as strings. For
                // "AB12" and "AB9" this compares "12" with "9", which is an ordinal comparison and
                // not a numeric one.
                int minLen = Math.Min(a.Device.DevInfo.Id.Length, b.Device.DevInfo.Id.Length);
                int firstMatchIndex = 0;

                for (firstMatchIndex = 0; firstMatchIndex < minLen; firstMatchIndex++)
                {
                    if (a.Device.DevInfo.Id[firstMatchIndex] != b.Device.DevInfo.Id[firstMatchIndex])
                    {
                        break;
                    }
                }

                // If one ID is a prefix of the other, the shorter ID sorts first, because an empty
                // remainder compares less than any text.
                return a.Device.DevInfo.Id.Substring(firstMatchIndex).CompareTo(b.Device.DevInfo.Id.Substring(firstMatchIndex));
            });

            return new ObservableCollection<DeviceChannel>(sortedList);
        }

        /// <summary>
        /// Element of device control list.
        /// </summary>
        public class DeviceChannel : INotifyPropertyChanged
        {
            /// <summary>
            /// Internal parameter of Ch property.
            /// </summary>
            private int ch;

            /// <summary>
            /// Internal parameter of Device property.
            /// </summary>
            private Device device;

            /// <summary>
            /// Initializes a new instance of the <see cref="DeviceChannel"/> class.
            /// </summary>
            /// <param name="ch">Ch.</param>
            /// <param name="device">Device.</param>
            /// <param name="enable">Enableflag.</param>
            public DeviceChannel(int ch, Device device,bool enable)
            {
                this.Ch = ch;
                // The field is assigned first because the property setter ignores writes while the
                // field is still null.
                this.Device = this.device = device;
                this.IsEnable = enable;
                this.HasError = false;
            }

            /// <summary>
            /// Occurs when a property value changes.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Gets or sets a device.
            /// </summary>
            public Device Device
            {
                get
                {
                    return this.device;
                }

                set
                {
                    // Once a device is set, it can be replaced, and each replacement raises a
                    // change notification.
                    if (this.device != null)
                    {
                        this.device = value;
                        this.OnPropertyChanged("Device");
                    }
                }
            }

            /// <summary>
            /// Gets or sets the channel number displayed on the AD-plot and the GET data screen.　
            /// Up to 8.
            /// </summary>
            public int Ch
            {
                get
                {
                    return this.ch;
                }

                set
                {
                    if (this.ch != value)
                    {
                        this.ch = value;
                        this.OnPropertyChanged("Ch");
                    }
                }
            }

            public bool IsEnable { get; set; }
            public bool HasError { get; set; }
            /// <summary>
            /// Notifies of property changes.
            /// </summary>
            /// <param name="name">Name of property.</param>
            protected void OnPropertyChanged(string name)
            {
                PropertyChangedEventHandler handler = this.PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(name));
                }
            }
        }

        /// <summary>
        /// Device information to save channel setting
        /// </summary>
        [Serializable]
        public class DeviceChannelInfo
        {
            public DeviceChannelInfo()
            {
                // Defaults used when a saved channel setting leaves out a field; channels are
                // enabled unless the saved data says otherwise.
                this.DeviceInfo = new DevInfo();
                this.PortName = string.Empty;
                this.IsEnable = true;
                this.GzNo = string.Empty;
                this.FirmWareVer = string.Empty;
            }

            public DevInfo DeviceInfo { get; set; }
            public string PortName { get; set; }
            public int Ch { get; set; }
            public bool IsEnable { get; set; }
            public string FirmWareVer { get; set; }
            public string GzNo { get; set; }
        }
    }
}
