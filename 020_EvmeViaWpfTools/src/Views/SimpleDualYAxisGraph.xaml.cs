#nullable enable
using System.Windows.Controls;

namespace EvmeVia.WpfTools.Views
{
  /// <summary>
  /// Interaction logic for SimpleDualYAxisGraph.xaml
  /// </summary>
  public partial class SimpleDualYAxisGraph : UserControl
  {
    /// <summary>
    /// The series must name LeftAxis or RightAxis as YAxisId, because no Y axis here carries the
    /// default id.
    /// </summary>
    public SimpleDualYAxisGraph()
    {
      InitializeComponent();
    }
  }
}
