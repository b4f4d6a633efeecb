using System.Windows;

namespace IT_480.View
{
    /// <summary>The start window: data acquisition, programmer, version and exit.</summary>
    public partial class ModeSelectView : Window
    {
        public ModeSelectView()
        {
            this.InitializeComponent();
        }
    }
}
