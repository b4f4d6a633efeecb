/*
 * Holds one device's name, IP address, mask and target adapter name as editable strings.
 */
using System.ComponentModel;

namespace IPAssistant
{
    public class DeviceConfiguration : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every property starts as an empty string rather than null until a caller assigns another
        /// value.
        /// </summary>
        public string Name { get; set; } = "";
        public string IPAddress { get; set; } = "";
        public string Mask { get; set; } = "";
        public string AdapterNameToSet { get; set; } = "";
    }
}
