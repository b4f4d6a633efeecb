using SciChart.Charting.ChartModifiers;
using SciChart.Charting.StrategyManager;
using SciChart.Core.Extensions;
using System.Windows;
using System.Windows.Shapes;

/// <summary>
/// Builds a guide line through a data point that spans the full viewport height along the
/// transformed X coordinate, or the full viewport width along the transformed Y coordinate.
/// </summary>
internal class LineCreator : LineBuilderBase
{
    private readonly IChartModifier _parentModifier;

    public LineCreator(IChartModifier parentModifier)
    {
        _parentModifier = parentModifier;
    }

    public Line CreateLine(Point point, bool isXAxis)
    {
        IStrategyManager strategyManager = null;
        ITransformationStrategy strategy = null;
        Point point0 = new Point();
        Point point1 = new Point();
        Point point2 = new Point();
        Line line = null;

        // A NaN or undefined coordinate cannot be transformed, so no line is created and null is
        // returned.
        if (!point.Y.IsDefined())
            return line;
        if (!point.X.IsDefined())
            return line;

        line = new Line();

        strategyManager = _parentModifier.Services.GetService<IStrategyManager>();
        strategy = strategyManager.GetTransformationStrategy();
        point0 = strategy.Transform(point);

        // The endpoints are taken at 0 and the viewport height (X axis) or width (Y axis) in
        // transformed space, then mapped back, so the line crosses the whole plot.
        if (isXAxis)
        {
            point1 = strategy.ReverseTransform(new Point(point0.X, 0));
            point2 = strategy.ReverseTransform(new Point(point0.X, strategy.ViewportSize.Height));
        }
        else
        {
            point1 = strategy.ReverseTransform(new Point(0, point0.Y));
            point2 = strategy.ReverseTransform(new Point(strategy.ViewportSize.Width, point0.Y));
        }

        line.X1 = point1.X;
        line.X2 = point2.X;

        line.Y1 = point1.Y;
        line.Y2 = point2.Y;

        return line;
    }
}
