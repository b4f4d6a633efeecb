using System.Windows;

namespace IT_480.View
{
    /// <summary>The display settings: the temperature unit.</summary>
    public partial class DisplaySettingView : Window
    {
        public DisplaySettingView()
        {
            this.InitializeComponent();
        }
    }
}
