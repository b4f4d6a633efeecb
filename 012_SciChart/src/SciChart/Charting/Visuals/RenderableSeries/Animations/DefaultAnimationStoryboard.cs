/*
 * Declares an internal Storyboard subclass that adds no members.
 */
using System.Windows.Media.Animation;

namespace SciChart.Charting.Visuals.RenderableSeries.Animations
{
    internal class DefaultAnimationStoryboard : Storyboard
    {
    }
}
