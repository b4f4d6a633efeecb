using System.Windows;

namespace IT_480.View
{
    /// <summary>The 4-20 mA output test; closing the window stops the output.</summary>
    public partial class CurrentTestView : Window
    {
        public CurrentTestView()
        {
            this.InitializeComponent();
        }
    }
}
