/*
 * Holds one adapter's details as GetAllAdapters fills them in, with string forms of its address
 * and mask and an optimization state that starts as Unknown.
 */
using PropertyChanged;
using System;
using System.ComponentModel;
using System.Net;

namespace EthInterfaces
{
    public enum AdapterIPMode
    {
        Auto,
        Manual,
    }

    public class NetworkAdapter : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public AdapterPowerSavingFeatures.OptimizationState OptimizationState { get; set; } = AdapterPowerSavingFeatures.OptimizationState.Unknown;

        public string AdapterID { get; set; }
        public AdapterIPMode IPMode { get; set; }
        public IPAddress IPAddress { get; set; }
        /// <summary>
        /// Throws if IPAddress is null. GetAllAdapters always assigns one, and
        /// DisablePowerSavingForEthMotorBoard matches adapters on this string.
        /// </summary>
        public string IPAddressAsString { get { return IPAddress.ToString(); } }

        public string Name { get; set; }

        public bool IsOperating { get; set; }

        public string Description { get; set; }

        public TimeSpan UpTime { get; set; }

        public IPAddress Mask { get; set; }

        /// <summary>
        /// Likewise needs Mask to be set.
        /// </summary>
        public string MaskAsString { get { return Mask.ToString(); } }
    }
}
