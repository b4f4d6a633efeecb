using SciChart.Charting.ChartModifiers;
using SciChart.Core.Utility.Mouse;

namespace SciChart.Charting3D.Modifiers
{
    /// <summary>
    /// The base of the 3D modifiers: a chart modifier whose parent is a 3D surface. It receives
    /// the surface's mouse input while it is enabled and attached to one.
    /// </summary>
    public abstract class ChartModifierBase3D : ChartModifierBase, IChartModifier3D
    {
        public new ISciChart3DSurface ParentSurface { get; set; }

        public override bool CanReceiveMouseEvents()
        {
            return IsEnabled && IsAttached && ParentSurface != null;
        }

        /// <summary>
        /// Whether the modifier keys held are the ones the modifier acts with.
        /// </summary>
        protected static bool MatchesExecuteWhen(MouseModifier modifier, MouseModifier executeWhen)
        {
            return modifier == executeWhen;
        }
    }
}
