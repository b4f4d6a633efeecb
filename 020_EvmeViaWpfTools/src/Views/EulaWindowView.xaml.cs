/*
 * Code-behind for the EulaWindowView user control; its constructor just loads its XAML-defined
 * layout.
 */
using System.Windows;
using System.Windows.Controls;


namespace EvmeVia.WpfTools.Views
{
    public partial class EulaWindowView : UserControl
    {
        public EulaWindowView()
        {
            InitializeComponent();
        }
    }
}
