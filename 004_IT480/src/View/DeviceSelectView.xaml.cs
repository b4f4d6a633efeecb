using System.Windows;

namespace IT_480.View
{
    /// <summary>The device list of the acquisition: order of the channels, devices used, search.</summary>
    public partial class DeviceSelectView : Window
    {
        public DeviceSelectView()
        {
            this.InitializeComponent();
        }
    }
}
