using System.Windows;

namespace CTManagerModule
{
    /// <summary>
    /// The main window: one host for each module's region.
    /// </summary>
    public partial class Shell : Window
    {
        public Shell()
        {
            InitializeComponent();
        }
    }
}
