using System.Windows;

namespace IT_480.View
{
    /// <summary>The programmer window: one device's settings, read, edited and written.</summary>
    public partial class ProgrammerView : Window
    {
        public ProgrammerView()
        {
            this.InitializeComponent();
        }
    }
}
