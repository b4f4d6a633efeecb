/*
 * Pane with a title, a zoom-to-extents action and a command for closing it.
 */
using System.Windows.Input;

namespace SciChart.Charting.Visuals.TradeChart
{
    public interface IChildPane
    {
        string Title { get; set; }
        void ZoomExtents();
        ICommand ClosePaneCommand { get; set; }
    }
}
