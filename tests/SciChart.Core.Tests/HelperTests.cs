/*
 * Tests the core helpers: calendar-aware rounding of dates to month, year and day steps, numeric
 * step and log-base rounding, and conversion between doubles and comparable types that clamps or
 * rejects at type bounds. It also checks a fast closest-pair search against brute force, the
 * exceptions the guard methods throw, and settings copied through an interface and read from XML
 * attributes and elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using A;
using SciChart.Core.Extensions;
using SciChart.Core.Utility;
using Xunit;

namespace SciChart.Core.Tests
{
    public class HelperTests
    {
        [Fact]
        public void DateAxisMathRoundsUpToCalendarSteps()
        {
            // Three-month steps count from January, so 15 May rounds up to 1 July, and a six-month
            // step from 2 November reaches the next 1 January.
            Assert.Equal(new DateTime(2021, 7, 1), DateAxisMath.CeilToInterval(new DateTime(2021, 5, 15), TimeSpanExtensions.FromMonths(3)));
            Assert.Equal(new DateTime(2022, 1, 1), DateAxisMath.CeilToInterval(new DateTime(2021, 11, 2), TimeSpanExtensions.FromMonths(6)));
            // A one-day step rounds 10:00 on 15 May up to the following midnight.
            Assert.Equal(new DateTime(2021, 5, 16), DateAxisMath.CeilToInterval(new DateTime(2021, 5, 15, 10, 0, 0), TimeSpan.FromDays(1)));
            Assert.True(DateAxisMath.IsOnInterval(new DateTime(2020, 1, 1), TimeSpanExtensions.FromYears(2)));
            Assert.False(DateAxisMath.IsOnInterval(new DateTime(2020, 1, 2), TimeSpanExtensions.FromMonths(1)));
        }

        [Fact]
        public void MathHelpersFollowTheirStatedRules()
        {
            // Rounds to a step of 2: 7 goes up to 8, and -7 goes down to -8.
            Assert.Equal(8, MathHelpers.CeilingToStep(7, 2));
            Assert.Equal(-8, MathHelpers.FloorToStep(-7, 2));
            Assert.True(MathHelpers.AreClose(0.3, 0.1));
            Assert.False(MathHelpers.AreClose(1, 0));
            // For negative input the log-base helpers work on the magnitude. -500 ceils to -100
            // and floors to -1000, the powers of 10 nearer to and further from zero.
            Assert.Equal(-100, MathHelpers.CeilingLogBase(-500, 10, 10));
            Assert.Equal(-1000, MathHelpers.FloorLogBase(-500, 10, 10));
            // A NaN argument makes the median NaN rather than being skipped.
            Assert.True(double.IsNaN(MathHelpers.MedianDouble(double.NaN, 0, 1)));

            // Two longs that map to one double are pulled apart so the range is not empty.
            MathHelpers.GetAdjustedBounds(long.MaxValue - 1, long.MaxValue, out var min, out var max);
            Assert.True(max > min);
            // Near -2^60 the spacing between doubles is 128, so these adjacent longs also share a
            // double, and the bounds must still come apart.
            MathHelpers.GetAdjustedBounds(-(1L << 60), -(1L << 60) + 1, out min, out max);
            Assert.True(max > min);
        }

        [Fact]
        public void ComparableHelperConvertsWithinRangeAndRejectsOutside()
        {
            // 2.5 becomes 2 for long. A byte accepts 200 but gives null for 300, which lies beyond
            // its range.
            Assert.Equal(2L, ComparableHelper.ConvertFromDouble(2.5, typeof(long)));
            Assert.Equal((byte)200, ComparableHelper.ConvertFromDouble(200, typeof(byte)));
            Assert.Null(ComparableHelper.ConvertFromDouble(300, typeof(byte)));
            // For DateTime, values beyond the tick range clamp to MaxValue, and a negative value
            // clamps to MinValue.
            Assert.Equal(DateTime.MaxValue, ComparableHelper.ConvertFromDouble(5e18, typeof(DateTime)));
            Assert.Equal(DateTime.MinValue, ComparableHelper.ToDateTime(-1));
            Assert.Equal(DateTime.MaxValue, ComparableHelper.ToDateTime(5e18));
            Assert.Equal(5, ComparableHelper.LargestOfFour(3, 5, 1, 4));
            Assert.Equal(1, ComparableHelper.SmallestOfFour(3, 5, 1, 4));
            // String has no maximum, so GetMaxValue throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => ComparableHelper.GetMaxValue(typeof(string)));
        }

        [Fact]
        public void ClosestPairMatchesBruteForce()
        {
            // The fixed seed 7 keeps the 60 points the same on every run.
            var random = new Random(7);
            var points = Enumerable.Range(0, 60).Select(i => new Point(random.NextDouble() * 100, random.NextDouble() * 100)).ToList();

            var fast = ClosestPointPairs.FindClosestPair(points);

            // The distances of the two results are compared rather than the pairs themselves, to
            // 12 decimal places.
            Assert.Equal(ClosestPointPairs.FindClosestPairBruteForce(points).Length(), fast.Length(), 12);
        }

        [Fact]
        public void GuardsThrowTheExceptionTheyState()
        {
            Assert.Equal("value", Assert.Throws<ArgumentNullException>(() => GuardHelpers.RequireNotNull(null, "value")).ParamName);
            // A zero count throws IndexOutOfRangeException, not an argument exception.
            Assert.Throws<IndexOutOfRangeException>(() => GuardHelpers.RequireNonZero(0, "count"));
            Assert.Throws<InvalidOperationException>(() => GuardHelpers.RequireEqual(1, "a", 2, "b"));
            Assert.Throws<InvalidOperationException>(() => GuardHelpers.RequireRealNumber(double.PositiveInfinity));
            // DateTime.MaxValue counts as an invalid date.
            Assert.Throws<InvalidOperationException>(() => GuardHelpers.RequireValidDate(DateTime.MaxValue, "date"));
            // A finite number passes without throwing.
            GuardHelpers.RequireRealNumber(1.5);

            // InvokeWrapped turns the constraint's ArgumentOutOfRangeException into an
            // InvalidOperationException carrying the given message, with the original kept as the
            // inner exception. Here 1 >= 2 fails, while 2 >= 2 below passes.
            var wrapped = Assert.Throws<InvalidOperationException>(() =>
                GuardHelpers.InvokeWrapped(() => GuardHelpers.CreateConstraint(1, "max").IsGreaterThanOrEqualTo(2), "bad range"));
            Assert.Equal("bad range", wrapped.Message);
            Assert.IsType<ArgumentOutOfRangeException>(wrapped.InnerException);
            GuardHelpers.CreateConstraint(2, "max").IsGreaterThanOrEqualTo(2);
        }

        /// <summary>
        /// Version is get-only on this interface, which decides what the copier writes below.
        /// </summary>
        public interface ISettings
        {
            string Name { get; set; }
            double Width { get; set; }
            int Version { get; }
            string this[int index] { get; set; }
        }

        private sealed class Settings : ISettings
        {
            public string Name { get; set; }
            public double Width { get; set; }
            public int Version { get; set; }
            /// <summary>
            /// The indexer reads and writes Name, whatever the index.
            /// </summary>
            public string this[int index] { get => Name; set => Name = value; }
        }

        [Fact]
        public void SettingsRoundTripThroughPropertyCopierAndXml()
        {
            // Width is element text and is parsed with the invariant culture, so the decimal point
            // reads the same under any locale.
            var element = XElement.Parse("<settings name=\"chart\" empty=\"\"><width>2.5</width></settings>");
            var source = new Settings
            {
                Name = element.GetRequiredAttribute("name"),
                Width = double.Parse(element.GetRequiredElement("width"), System.Globalization.CultureInfo.InvariantCulture),
                Version = 3,
            };
            var copy = new Settings();

            // Copying through ISettings leaves Version at 0 even though the source holds 3.
            PropertyCopier.CopyProperties<ISettings>(source, copy);

            Assert.Equal("chart", copy.Name);
            Assert.Equal(2.5, copy.Width);
            Assert.Equal(0, copy.Version);
            // A present but empty attribute reads as the empty string. A missing attribute or a
            // missing optional element reads as null, while a missing required element throws.
            Assert.Equal(string.Empty, element.GetOptionalAttribute("empty"));
            Assert.Null(element.GetOptionalAttribute("missing"));
            Assert.Null(element.GetOptionalElement("height"));
            Assert.Throws<InvalidOperationException>(() => element.GetRequiredElement("height"));
            // With the type parameter inferred as the Settings class instead of ISettings, the
            // copy throws a plain Exception.
            Assert.Throws<Exception>(() => PropertyCopier.CopyProperties(source, copy));
        }
    }
}
