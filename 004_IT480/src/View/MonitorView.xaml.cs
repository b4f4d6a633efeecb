using System.Windows;

namespace IT_480.View
{
    /// <summary>The live temperatures of all devices, once a second.</summary>
    public partial class MonitorView : Window
    {
        public MonitorView()
        {
            this.InitializeComponent();
        }
    }
}
