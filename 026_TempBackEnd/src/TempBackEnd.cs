/*
 * Holds a lazily created single TempBackEnd that stores connection details and collects HID
 * devices. GetListofDevices enumerates devices through HidSharp, keeps those with vendor ID 8528,
 * and repeats the whole scan until each matching device reports a non-empty product name and
 * serial number.
 */
using HidSharp;
using System.Collections.Generic;
using System.Threading;

namespace TempBackEnd
{
    public class TempBackEnd
    {
        private static TempBackEnd instance = null;

        /// <summary>
        /// Private, so the single instance is obtained only through Instance.
        /// </summary>
        private TempBackEnd()
        {
           
        }
        public bool CTConnected { get; set; }
        public string DeviceName { get; set; }
        public string SerialNumber { get; set; }
        public string VendorID { get; set; }
        public HidSharp.HidDevice ConnectedDevice { get; set; }
        public Thread USBListenThread;

        public List<HidSharp.HidDevice> ListOfDevices { get; set; } = new List<HidDevice>();

        public void GetListofDevices()
        {
            bool done = false;
            while (!done)
            {
                var usbHidDevices = new List<HidDevice>();
                var hidDeviceList = new HidDeviceLoader().GetDevices();
                done = true;

                foreach (HidDevice hidDevice in hidDeviceList)
                {
                    if (hidDevice.VendorID == 8528)
                    {
                        // One device with an empty product name or serial number marks the pass as
                        // incomplete; the batch is dropped and the scan repeats.
                        if (hidDevice.ProductName == "" || hidDevice.SerialNumber == "")
                        {
                            done = false;
                        }
                        else
                        {
                            usbHidDevices.Add(hidDevice);
                        }
                    }

                }
                if (done)
                {
                    // AddRange appends to the shared list, so devices from earlier calls remain
                    // alongside this batch.
                    Instance.ListOfDevices.AddRange(usbHidDevices);
                }
            }

        }
        public static TempBackEnd Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TempBackEnd();
                }
                return instance;
            }
        }
    }
}
