using System.Windows;

namespace IT_480.View
{
    /// <summary>The data acquisition window: toolbar, record information, graph and channel table.</summary>
    public partial class DataAcquisitionView : Window
    {
        public DataAcquisitionView()
        {
            this.InitializeComponent();
        }
    }
}
