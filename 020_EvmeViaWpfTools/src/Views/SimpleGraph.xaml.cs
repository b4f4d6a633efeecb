#nullable enable
using System.Windows.Controls;

namespace EvmeVia.WpfTools.Views
{
  /// <summary>
  /// Interaction logic for SimpleGraph.xaml
  /// </summary>
  public partial class SimpleGraph : UserControl
  {
    /// <summary>
    /// The chart has a single X and Y axis with a legend; the Options toggle only switches state.
    /// </summary>
    public SimpleGraph()
    {
      InitializeComponent();
    }
  }
}
