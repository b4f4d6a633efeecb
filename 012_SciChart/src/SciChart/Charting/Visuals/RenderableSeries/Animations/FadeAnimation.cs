/*
 * Fades a renderable series in by multiplying its opacity by the animation progress. The target
 * opacity is the series' own opacity, captured on the first frame. The render pass data is
 * returned untouched.
 */
using System.Windows;

using SciChart.Core.Extensions;

namespace SciChart.Charting.Visuals.RenderableSeries.Animations
{
    public class FadeAnimation : SeriesAnimationBase
    {
        /// <summary>
        /// Any negative value marks the target as not yet captured.
        /// </summary>
        private double _targetOpacity = -1.0;

        protected override IRenderPassData Animate(IRenderPassData rpd, double currentProgress)
        {
            var renderSeries = RenderableSeries as BaseRenderableSeries;
            if (renderSeries != null) {
                double before = _targetOpacity, after = 0d;
                if (before < after) {
                    _targetOpacity = renderSeries.Opacity;
                }

                // For example, a target of 0.8 at progress 0.5 gives an opacity of 0.4.
                double currentVal = _targetOpacity * currentProgress;
                // When IsRealNumber rejects the product, InitValue is used instead.
                currentVal = !currentVal.IsRealNumber() ? InitValue : currentVal;
                renderSeries.SetCurrentValue(UIElement.OpacityProperty, currentVal);
            }
            return rpd;
        }
    }
}
