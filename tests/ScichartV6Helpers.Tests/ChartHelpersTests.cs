using System;
using System.Linq;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.Axes;
using SciChart.Data.Model;
using Xunit;

namespace ScichartV6Helpers.Tests
{
    /// <summary>
    /// The chart helpers' logic that runs without WPF: the axes, palettes and view model that hold
    /// it are WPF types, so each job is followed into the method they call.
    /// </summary>
    public class ChartHelpersTests
    {
        [Fact]
        public void AdaptiveLabelsShowEnoughDigitsToTellTicksApart()
        {
            var provider = new AdaptiveDoubleToNiceStringAxisLabelProvider();

            // Ticks 0.1 apart at 1000 need six digits; a span of 10..20 needs no more than the
            // fallback of three.
            Assert.Equal(6, provider.CalculateRequiredPrecision(1000, 1001));
            Assert.Equal(3, provider.CalculateRequiredPrecision(10, 20));
            // No span, or one that would need more than ten digits, takes the fallback.
            Assert.Equal(3, provider.CalculateRequiredPrecision(5, 5));
            Assert.Equal(3, provider.CalculateRequiredPrecision(1e9, 1e9 + 1e-3));
            // The result never drops below the fallback.
            provider.NumberOfSignificantDigisFallback = 7;
            Assert.Equal(7, provider.CalculateRequiredPrecision(1000, 1001));
        }

        [Fact]
        public void OutlierFreeRangeLeavesTheSpikesOut()
        {
            // The series the viewport manager reads: a signal between 10 and 19 with one spike
            // each way; the 1% percentiles from below and, negated, from above bound the signal.
            var series = new XyDataSeries<DateTime, double>();
            var start = new DateTime(2024, 1, 1);
            for (int i = 0; i < 200; i++)
            {
                series.Append(start.AddSeconds(i), i == 50 ? 1000 : i == 150 ? -1000 : 10 + i % 10);
            }

            var values = series.YValues.ToArray();
            Assert.Equal(10, OutliersFinder.ExtraQuickSelect(values, 0.01));
            Assert.Equal(19, -OutliersFinder.ExtraQuickSelect(values.Select(v => -v).ToArray(), 0.01));

            // Over 4000 points every n-th point is sampled; the spikes on sampled points still
            // stay out.
            var many = Enumerable.Range(0, 10000).Select(i => (double)(i % 100 - 50)).ToArray();
            many[0] = -10000;
            many[2] = 10000;
            Assert.InRange(OutliersFinder.ExtraQuickSelect(many.ToArray(), 0.01), -50, -40);
            Assert.InRange(-OutliersFinder.ExtraQuickSelect(many.Select(v => -v).ToArray(), 0.01), 40, 50);
        }

        [Fact]
        public void OutlierPercentilesOfLongSeriesSearchOnlySampledPoints()
        {
            // 5000 points between 100 and 199 are sampled into 5000 of 5001 slots; the empty slot
            // must not become the lowest percentile.
            var values = Enumerable.Range(0, 5000).Select(i => 100.0 + i % 100).ToArray();
            Assert.Equal(100, OutliersFinder.ExtraQuickSelect(values, 0.0001));
        }

        [Fact]
        public void LogHeatmapStopsRiseGeometricallyFromMinOverMaxToOne()
        {
            var offsets = Tools.LogStopOffsets(5, 0.01, 100);
            var expected = new[] { 1e-4, 1e-3, 1e-2, 1e-1, 1 };
            for (int i = 0; i < expected.Length; i++)
            {
                Assert.Equal(expected[i], offsets[i], 12);
            }

            // The collection's maps sit four decades below their maximum: the six Default colours
            // start at 1e-4 and end at 1.
            var defaultMap = Tools.LogStopOffsets(6, 0.0001 * 500, 500);
            Assert.Equal(1e-4, defaultMap[0], 12);
            Assert.Equal(1, defaultMap[5], 12);
        }

        private sealed class AxisParams : IAxisParams
        {
            public IRange VisibleRange { get; set; }
            public IRange<double> GrowBy { get; set; }
            public IComparable MinorDelta { get; set; }
            public IComparable MajorDelta { get; set; }
            public IRange GetMaximumRange() => VisibleRange;
        }

        [Fact]
        public void LogYAxisTicksOnDecadesOrOnOneTwoFiveWhenNarrow()
        {
            var provider = new CustomLogYTickProvider();

            var wide = new AxisParams { VisibleRange = new DoubleRange(0.5, 2000) };
            Assert.Equal(new[] { 1d, 10, 100, 1000 }, provider.GetMajorTicks(wide));
            var minors = provider.GetMinorTicks(wide);
            Assert.Equal(0.5, minors.First(), 12);
            Assert.Equal(2000, minors.Last(), 9);
            Assert.Equal(5 + 8 * 3 + 1, minors.Count);

            // One power of ten in range: majors on 1, 2 and 5 times each decade.
            var narrow = new AxisParams { VisibleRange = new DoubleRange(3, 40) };
            Assert.Equal(new[] { 5d, 10, 20 }, provider.GetMajorTicks(narrow));
            Assert.Empty(provider.GetMajorTicks(new AxisParams { VisibleRange = new DoubleRange(-1, 10) }));
        }

        [Fact]
        public void ExportFileNamesKeepOnlyPlainCharacters()
        {
            // A CSV series file: the chosen name, the index and the series name.
            var csv = "run_0_Flux ±σ/μm.csv";
            Tools.PrepareFileName(ref csv);
            Assert.Equal("run_0_Flux plusminussigma_um.csv", csv);

            // The chosen CSV path, whose name the series files take, keeps its folders and loses
            // non-ASCII letters.
            var png = "/data/Mäßung/run.png";
            Tools.RemoveUnicodeForFile(ref png);
            Assert.Equal("/data/Mung/run.png", png);
        }
    }
}
