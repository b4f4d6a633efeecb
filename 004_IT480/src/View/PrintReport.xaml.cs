using System.Windows.Controls;

namespace IT_480.View
{
    /// <summary>The printed report of a record (PrintViewModel).</summary>
    public partial class PrintReport : UserControl
    {
        public PrintReport()
        {
            this.InitializeComponent();
        }
    }
}
