/*
 * The base contract for chart modifiers. A modifier receives mouse and touch events and notifies
 * property changes. It exposes services, a modifier surface, a name, a data context and an
 * attached flag, with OnAttached and OnDetached hooks.
 */
namespace SciChart.Charting.ChartModifiers
{
    using SciChart.Charting.Visuals;
    using SciChart.Core.Utility;
    using SciChart.Core.Utility.Mouse;

    public interface IChartModifierBase : IReceiveMouseEvents, IReceiveTouchEvents, System.ComponentModel.INotifyPropertyChanged
    {
        IServiceContainer Services { get; set; }

        IChartModifierSurface ModifierSurface { get; }

        string ModifierName { get; }

        bool IsAttached { get; set; }

        object DataContext { get; set; }

        bool ReceiveHandledEvents { get; }

        void OnAttached();

        void OnDetached();
    }
}
