/*
 * Holds the current transformation strategy for a surface and replaces it when the render surface
 * is resized or the coordinate system changes. This means GetTransformationStrategy returns an
 * instance that matches the latest viewport size and coordinate system. The starting system comes
 * from the surface's IsPolarChart flag. The first strategy uses an empty size until a resize
 * message arrives.
 */
using System.Windows;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.StrategyManager;
using SciChart.Charting.Visuals;
using SciChart.Core.Messaging;
using SciChart.Drawing.Common;

/// <summary>
/// Responsible for creating the ITransformationStrategies
/// </summary>
internal class StrategyManager : IStrategyManager
{
    /// <summary>
    /// Remembered so that a resize rebuilds with the current system, not the one seen at
    /// construction.
    /// </summary>
    private CoordinateSystem _coordinateSystem;
    private ITransformationStrategy _transformationStrategy;

    public StrategyManager(SciChartSurface surface)
    {
        _coordinateSystem = surface.IsPolarChart ? CoordinateSystem.Polar : CoordinateSystem.Cartesian;

        // Start with a default transform strategy of an empty size
        CreateTransformationStrategy(new Size(), _coordinateSystem);

        // get event aggregator service
        var eventAggregator = surface.Services.GetService<IEventAggregator>();

        // A resize keeps the current coordinate system and swaps in a strategy built for the new
        // viewport size.
        eventAggregator.Subscribe<RenderSurfaceResizedMessage>(message => CreateTransformationStrategy(message.ViewportSize, _coordinateSystem), true);
        eventAggregator.Subscribe<CoordinateSystemMessage>(message =>
        {
            _coordinateSystem = message.CoordinateSystem;
            // Reuses the previous strategy's viewport size, so a strategy must exist before this
            // handler runs; the constructor creates one before subscribing.
            CreateTransformationStrategy(_transformationStrategy.ViewportSize, _coordinateSystem);
        }, true);
    }

    private void CreateTransformationStrategy(Size newSize, CoordinateSystem coordinateSystem)
    {
        switch (coordinateSystem)
        {
            case CoordinateSystem.Cartesian:
                _transformationStrategy = new CartesianTransformationStrategy(newSize);
            break;
            case CoordinateSystem.Polar:
                _transformationStrategy = new PolarTransformationStrategy(newSize);
            break;
            default:
                // Any other enum value throws InvalidOperationException, and the previous strategy
                // stays in place because nothing was assigned.
                throw new System.InvalidOperationException(string.Format(StringResources.GetString(29170), coordinateSystem));
        }
    }

    public ITransformationStrategy GetTransformationStrategy()
    {
        return _transformationStrategy;
    }
}
