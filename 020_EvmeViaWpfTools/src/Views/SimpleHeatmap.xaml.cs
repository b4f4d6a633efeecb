#nullable enable
using System.Windows.Controls;

namespace EvmeVia.WpfTools.Views
{
  /// <summary>
  /// Interaction logic for SimpleHeatmap.xaml
  /// </summary>
  public partial class SimpleHeatmap : UserControl
  {
    /// <summary>
    /// DefaultYAxis is named so code-behind can reach it.
    /// </summary>
    public SimpleHeatmap()
    {
      InitializeComponent();
    }
  }
}
