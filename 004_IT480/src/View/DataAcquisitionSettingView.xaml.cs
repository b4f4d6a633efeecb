using System.Windows;

namespace IT_480.View
{
    /// <summary>The acquisition settings: sampling rate and recording time.</summary>
    public partial class DataAcquisitionSettingView : Window
    {
        public DataAcquisitionSettingView()
        {
            this.InitializeComponent();
        }
    }
}
