using System.Windows;

namespace SciChart.Charting.Visuals.RenderableSeries.HitTesters
{
    /// <summary>
    /// Defines an object which can perform a hit-test on a <see cref="IRenderableSeries"/>
    /// </summary>
    public interface IHitTestProvider
    {
        /// <summary>
        /// Perform a radial hit-test on a series using the supplied co-ordinates and a default radial region size of 
        /// <see cref="IRenderableSeries"/>.RolloverMarker.Width, this.RolloverMarker.Height
        /// </summary>
        /// <param name="rawPoint">The x,y pixel co-ordinates to hit-test on</param>
        /// <param name="interpolate">If true, any x,y points between the datapoints are interpolated from the values at that x/y</param>
        /// <returns>A <see cref="HitTestInfo"/> containing information of the nearest datapoint, relative to the specified x,y co-ordinates</returns>
        HitTestInfo HitTest(Point rawPoint, bool interpolate = false);

        /// <summary>
        /// Perform a radial hit-test on a series using the supplied x,y co-ordinates and a <see cref="IRenderableSeries"/>
        /// </summary>
        /// <param name="rawPoint">The x,y pixel co-ordinates to hit-test on</param>
        /// <param name="hitTestRadius">The radial distance to a datapoint for a hit-test</param>
        /// <param name="interpolate">If true, any x,y points between the datapoints are interpolated from the values at that x/y</param>
        /// <returns>A <see cref="HitTestInfo"/> containing information of the nearest datapoint, relative to the specified x,y co-ordinates</returns>
        HitTestInfo HitTest(Point rawPoint, double hitTestRadius, bool interpolate = false);

        /// <summary>
        /// Perform a x-radial hit-test on a series using the supplied x co-ordinates and a default radial region size of 
        /// <see cref="IRenderableSeries"/>.RolloverMarker.Width, this.RolloverMarker.Height
        /// </summary>
        /// <param name="rawPoint">The x pixel co-ordinate to hit-test on</param>
        /// <param name="interpolate">If true, any x,y points between the datapoints are interpolated from the values at that x/y</param>
        /// <returns>A <see cref="HitTestInfo"/> containing information of the nearest datapoint, relative to the specified x co-ordinate</returns>
        HitTestInfo VerticalSliceHitTest(Point rawPoint, bool interpolate = false);
    }
}
