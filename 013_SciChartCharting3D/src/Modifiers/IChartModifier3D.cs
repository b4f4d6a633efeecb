/*
 * Contract for 3D chart modifiers, which receive mouse and touch events, raise property changes
 * and hold a settable 3D surface reference.
 */
namespace SciChart.Charting3D.Modifiers
{
    using System.ComponentModel;

    using SciChart.Charting.ChartModifiers;
    using SciChart.Core.Utility.Mouse;

    public interface IChartModifier3D : IChartModifierBase, IReceiveMouseEvents, IReceiveTouchEvents, INotifyPropertyChanged
    {
        //The specified concrete implementation of ISciChart3DSurface
        ISciChart3DSurface ParentSurface { get; set; }
    }
}
