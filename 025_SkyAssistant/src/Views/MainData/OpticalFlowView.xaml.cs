/*
 * A page that only loads its XAML layout and has no logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace SkyAssistant.Views.MainData
{
    public partial class OpticalFlowView : Page
    {
        public OpticalFlowView()
        {
            InitializeComponent();
        }
    }
}
