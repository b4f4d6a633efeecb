using System.Windows;

namespace IT_480.View
{
    /// <summary>The automatic emissivity adjustment, with its wait overlay.</summary>
    public partial class AutoAdjustmentView : Window
    {
        public AutoAdjustmentView()
        {
            this.InitializeComponent();
        }
    }
}
