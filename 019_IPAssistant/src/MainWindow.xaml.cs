using System.Windows;

namespace IPAssistant
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            var viewModel = new MainViewModel();
            DataContext = viewModel;
            // Disposing stops the timers and saves the selected adapter.
            Closed += (s, e) => viewModel.Dispose();
        }
    }
}
