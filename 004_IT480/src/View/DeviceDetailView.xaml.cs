using System.Windows;

namespace IT_480.View
{
    /// <summary>The settings of the listed devices.</summary>
    public partial class DeviceDetailView : Window
    {
        public DeviceDetailView()
        {
            this.InitializeComponent();
        }
    }
}
