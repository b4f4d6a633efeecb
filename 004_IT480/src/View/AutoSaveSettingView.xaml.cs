using System.Windows;

namespace IT_480.View
{
    /// <summary>The auto save settings: folder and how the files are named.</summary>
    public partial class AutoSaveSettingView : Window
    {
        public AutoSaveSettingView()
        {
            this.InitializeComponent();
        }
    }
}
