/*
 * Checks two parts of the trading drawing tools without WPF: the prices FibLevel gives each
 * Fibonacci row, and how a Fibonacci retracement view model forwards base points.
 * RecordingAnnotation stands in for the WPF annotation and logs each point call as a string, so
 * the second test can compare the exact calls that reached it, in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SciChart.Charting.ChartModifiers;
using SciChart.Charting.DrawingTools.TradingAnnotations;
using SciChart.Charting.DrawingTools.TradingAnnotations.Models;
using SciChart.Charting.DrawingTools.TradingAnnotations.ViewModels;
using Xunit;

/// <summary>
/// The annotations themselves are WPF elements, which do not load under Mono: the levels their
/// Fibonacci table draws and the view model that hands points to them are tested here.
/// </summary>
public class TradingAnnotationTests
{
    /// <summary>
    /// Records the points an annotation is given.
    /// </summary>
    private sealed class RecordingAnnotation : ITradingAnnotation
    {
        public readonly List<string> Calls = new List<string>();

        /// <summary>
        /// Subscriptions are ignored, so this stub never raises a creation event.
        /// </summary>
        public event EventHandler<AnnotationCreationArgs> AnnotationCreated { add { } remove { } }

        public bool IsCreated { get { return false; } }

        public void SetBasePoint(IComparable x, IComparable y)
        {
            Calls.Add("set " + x + "," + y);
        }

        public void UpdateBasePoint(int index, IComparable x, IComparable y)
        {
            Calls.Add("update " + index + " " + x + "," + y);
        }

        public ComparablePoint[] GetBaseDataValues()
        {
            // The single point with Y of 2 lets the test tell this forwarded result apart from the
            // view model's own null.
            return new[] { new ComparablePoint(1d, 2d) };
        }

        public void SetCashedBasePoints()
        {
        }
    }

    [Fact]
    public void FibonacciLevelsCountBackFromTheSecondPointForARetracementAndOnFromTheFirstForAnExtension()
    {
        var rows = FibLevel.FromRatios(FibLevel.RetracementLevels);
        // With false as the last argument, the value counts back from the second point: ratio 0
        // gives 200 and ratio 1 gives 100.
        var values = rows.Select(row => FibLevel.GetValue(row.LineLevel, 100, 200, false)).ToArray();
        Assert.Equal(new[] { 200, 176.4, 161.8, 150, 138.2, 121.4, 100 }, values.Select(value => Math.Round(value, 6)));
        // Each row's NextLineLevel is the ratio of the row after it, and the last row's is 1.
        Assert.Equal(FibLevel.RetracementLevels.Skip(1).Concat(new[] { 1d }), rows.Select(row => row.NextLineLevel));

        Assert.Equal(100, FibLevel.GetValue(0, 100, 200, true), 9);
        Assert.Equal(200, FibLevel.GetValue(1, 100, 200, true), 9);
        // As an extension, the value runs on from the first point by the ratio times the span: 100
        // + 1.618 × 100 = 261.8. With points 100 and 0 the span is −100, so 0.618 gives 38.2.
        Assert.Equal(261.8, FibLevel.GetValue(1.618, 100, 200, true), 9);
        Assert.Equal(38.2, FibLevel.GetValue(0.618, 100, 0, true), 9);
    }

    [Fact]
    public void ATradingViewModelDropsPointsUntilItsAnnotationIsMadeThenPassesThemOn()
    {
        ITradingAnnotationViewModel viewModel = new FibonacciRetracementAnnotationViewModel();
        viewModel.SetBasePoint(1d, 2d);
        viewModel.UpdateBasePoint(1, 3d, 4d);
        Assert.Null(viewModel.GetBaseDataValues());

        var annotation = new RecordingAnnotation();
        viewModel.Annotation = annotation;
        viewModel.SetBasePoint(5d, 6d);
        viewModel.UpdateBasePoint(1, 7d, 8d);
        // Only the calls made after the annotation was assigned appear: the earlier points were
        // dropped, not queued and replayed.
        Assert.Equal(new[] { "set 5,6", "update 1 7,8" }, annotation.Calls);
        Assert.Equal(2d, viewModel.GetBaseDataValues().Single().Y);
    }
}
