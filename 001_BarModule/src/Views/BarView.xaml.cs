using System.Windows.Controls;

namespace BarModule.Views
{
    /// <summary>
    /// Shows the bar chart of the shared BarModel.
    /// </summary>
    public partial class BarView : UserControl
    {
        public BarView()
        {
            InitializeComponent();
            DataContext = BarModel.barModel;
        }
    }
}
