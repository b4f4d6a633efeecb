using System.Windows;

namespace IT_480.View
{
    /// <summary>The cursor settings: shown or not, fixed time or automatic position.</summary>
    public partial class CursorSettingView : Window
    {
        public CursorSettingView()
        {
            this.InitializeComponent();
        }
    }
}
