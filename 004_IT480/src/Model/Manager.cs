namespace IT_480.Model
{
    using System.IO.Ports;
    using System.Windows;

    /// <summary>
    /// IT-480 Device/Measurement management service
    /// </summary>
    public class Manager
    {

        /// <summary>
        /// Service for device management 
        /// </summary>
        private static DeviceManager deviceManager;
        /// <summary>
        /// Service for measurent management 
        /// </summary>
        private static DataManager dataManager;

        /// <summary>
        /// Gets service for device management
        /// </summary>
        public static DeviceManager DeviceManager
        {
            get
            {
                // Created on first use. The null check is not locked, so access from two threads
                // at once can create two instances.
                if (deviceManager == null)
                {
                    deviceManager = new DeviceManager();
                }
                return deviceManager;
            }
        }

        /// <summary>
        /// Gets service for measurement management
        /// </summary>
        public static DataManager DataManager
        {
            get
            {
                if (dataManager == null)
                {
                    dataManager = new DataManager();
                }
                return dataManager;
            }
        }
    }
}
