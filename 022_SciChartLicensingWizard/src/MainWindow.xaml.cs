using System.Windows;
using Microsoft.Practices.Unity;

namespace SciChart.LicensingWizard
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Constructs an instance of MainWindow
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            // The Container is a static property of our Bootstrapper. It is available throughout the app
            if (App.Container != null)
            { // Null only during design time
                // Each window resolves its own MainViewModel, which becomes the binding source for
                // the whole window.
                DataContext = App.Container.Resolve<MainViewModel>(); // Creates the MainViewModel with DI container
            }
        }
    }
}
