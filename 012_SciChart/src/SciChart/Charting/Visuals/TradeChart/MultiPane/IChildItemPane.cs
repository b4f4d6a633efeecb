/*
 * Pane with the same members as IChildPane, without inheriting from it, plus a ChartPaneState.
 */
using System.Windows.Input;

namespace SciChart.Charting.Visuals.TradeChart.MultiPane
{
    public interface IChildItemPane
    {
        string Title { get; set; }
        void ZoomExtents();
        ICommand ClosePaneCommand { get; set; }
        ChartPaneState State { get; set; }
    }
}
