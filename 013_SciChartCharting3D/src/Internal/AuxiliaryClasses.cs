/*
 * Extension and helper methods that move chart data into the native BRATETOR and SELLAVEX types
 * and back: axis descriptors, tick and text styles, string and float lists, and vectors. Three of
 * the classes call BRATETORDllLoader.InitNativeLibs from a static constructor, so the libraries
 * are initialised before any of their methods runs. Most native targets are passed in by the
 * caller and filled in place; only ToSellavexVector3 creates its own. The file also holds
 * NaN-tolerant minimum and maximum over an IDoubleList, an axis range setter that may animate, and
 * an axis cube bounds test.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using SciChart.Charting.Model;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting3D.Common.Helpers;
using SciChart.Charting3D.Extensions;
using SciChart.Charting3D.Interop;
using SciChart.Charting3D.Model;
using SciChart.Charting.Common.Extensions;
using SciChart.Core.Extensions;
using SciChart.Core.Utility;
using SciChart.Data.Model;

namespace SciChart.Charting3D.Internal
{
    #region Auxiliary classes

    /// <summary>
    /// Pairs a native SELLAVEX font with an integer count.
    /// </summary>
    internal struct FontEntry
    {
        internal SciChart.Charting3D.Interop.SELLAVEXFont Font;
        internal int Count;
    }

    #endregion
}

namespace SciChart.Charting3D.Internal
{
    internal static class AxisDescriptorExtensions
    {
        /// <summary>
        /// A static constructor runs before the first call into this class, so the native libraries
        /// are initialised before any descriptor is converted.
        /// </summary>
        static AxisDescriptorExtensions()
        {
            BRATETORDllLoader.InitNativeLibs();
        }

        /// <summary>
        /// Fills a caller-owned native descriptor in place from a managed axis descriptor; only the
        /// native target is guarded against null. A null title becomes an empty string, and the
        /// four list copies replace the native vectors' contents. The background is enabled only
        /// when its colour has a nonzero alpha, so a fully transparent background is switched off.
        /// </summary>
        internal static void ToBratetorAxisDescriptor(this SciChart.Charting3D.Primitives.IAxisDescriptor axisDescriptor, SciChart.Charting3D.Interop.BRATETORAxisDescriptor bratetorAxis)
        {
            Guard.NotNull(bratetorAxis, "bratetorAxis");
            bratetorAxis.m_strTitle = axisDescriptor.AxisTitle ?? string.Empty;
            bratetorAxis.m_fRangeSize = axisDescriptor.AxisSize;
            NativeVectorExtensions.CopyToVector(axisDescriptor.MajorCoordinates, bratetorAxis.m_afMajors);
            NativeVectorExtensions.CopyToVector(axisDescriptor.MinorCoordinates, bratetorAxis.m_afMinors);
            NativeVectorExtensions.CopyToVector(axisDescriptor.TickLabels, bratetorAxis.m_astrMajorLabels);
            NativeVectorExtensions.CopyToVector(axisDescriptor.ExponentialTickLabels, bratetorAxis.m_astrMajorExpLabels);
            axisDescriptor.MajorLineStyle.ToBratetorTickStyle(bratetorAxis.m_MajorLineStyle);
            axisDescriptor.MajorTickStyle.ToBratetorTickStyle(bratetorAxis.m_MajorTickStyle);
            axisDescriptor.MinorLineStyle.ToBratetorTickStyle(bratetorAxis.m_MinorLineStyle);
            axisDescriptor.MinorTickStyle.ToBratetorTickStyle(bratetorAxis.m_MinorTickStyle);
            bratetorAxis.m_bMajorLinesEnabled = axisDescriptor.DrawMajorGridLines;
            bratetorAxis.m_bMinorLinesEnabled = axisDescriptor.DrawMinorGridLines;
            bratetorAxis.m_bMajorTicksEnabled = axisDescriptor.DrawMajorTicks;
            bratetorAxis.m_bMinorTicksEnabled = axisDescriptor.DrawMinorTicks;
            bratetorAxis.m_bBandsEnabled = axisDescriptor.DrawBands;
            bratetorAxis.m_bBackgroundEnabled = axisDescriptor.BackgroundColor.A > 0;
            bratetorAxis.m_bLabelsEnabled = axisDescriptor.DrawLabels;
            // The native flag is the inverse of the managed one: depth testing on means
            // depth-ignore off.
            bratetorAxis.m_bDepthIgnoreEnabled = !axisDescriptor.LabelDepthTestEnabled;
            axisDescriptor.BandColor.ToSellavexVector4(bratetorAxis.m_vBandColor);
            axisDescriptor.BackgroundColor.ToSellavexVector4(bratetorAxis.m_vBackgroundColor);
            bratetorAxis.m_fLabelsOffset = axisDescriptor.TickLabelsOffset;
            bratetorAxis.m_fTitleOffset = axisDescriptor.TitleOffset;
            axisDescriptor.LabelStyle.ToBratetorTextStyle(bratetorAxis.m_LabelTextStyle);
            bratetorAxis.m_fBorderThickness = axisDescriptor.BorderThickness;
            axisDescriptor.BorderColor.ToSellavexVector4(bratetorAxis.m_vBorderColor);
        }

        /// <summary>
        /// Copies the thickness, X1 and X2 as start and end, and the stroke colour into a
        /// caller-owned native tick style.
        /// </summary>
        internal static void ToBratetorTickStyle(this SciChart.Charting3D.Primitives.LineStyle lineStyle, SciChart.Charting3D.Interop.BRATETORTickStyle bratetorStyle)
        {
            Guard.NotNull(bratetorStyle, "bratetorStyle");
            bratetorStyle.m_fStrokeThickness = lineStyle.StrokeThickness;
            bratetorStyle.m_fStart = lineStyle.X1;
            bratetorStyle.m_fEnd = lineStyle.X2;
            lineStyle.Stroke.ToSellavexVector4(bratetorStyle.m_vStrokeColor);
        }

        /// <summary>
        /// The foreground becomes a packed ARGB value, and the alignment is mapped one to one: None
        /// maps to world alignment and Billboard to world billboard. An alignment outside the four
        /// known values throws ArgumentOutOfRangeException before the DPI scaling, font and size
        /// are copied.
        /// </summary>
        internal static void ToBratetorTextStyle(this SciChart.Charting3D.Primitives.TextStyle textStyle, SciChart.Charting3D.Interop.BRATETORTextStyle bratetorStyle)
        {
            Guard.NotNull(bratetorStyle, "bratetorStyle");
            bratetorStyle.m_uiARGBColor = textStyle.Foreground.ToArgb();
            switch (textStyle.Alignment)
            {
                case SciChart.Charting3D.Primitives.TextAlignment.None:
                    bratetorStyle.m_alignement = SciChart.Charting3D.Interop.eBRATETORTextAlignement.BRATETOR_TEXT_ALIGNEMENT_WORLD;
                    break;
                case SciChart.Charting3D.Primitives.TextAlignment.Screen:
                    bratetorStyle.m_alignement = SciChart.Charting3D.Interop.eBRATETORTextAlignement.BRATETOR_TEXT_ALIGNEMENT_SCREEN;
                    break;
                case SciChart.Charting3D.Primitives.TextAlignment.ScreenAutoRotated:
                    bratetorStyle.m_alignement = SciChart.Charting3D.Interop.eBRATETORTextAlignement.BRATETOR_TEXT_ALIGNEMENT_SCREEN_AUTOROTATED;
                    break;
                case SciChart.Charting3D.Primitives.TextAlignment.Billboard:
                    bratetorStyle.m_alignement = SciChart.Charting3D.Interop.eBRATETORTextAlignement.BRATETOR_TEXT_ALIGNEMENT_WORLD_BILLBOARD;
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException();
            }
            bratetorStyle.m_fDpiScaling = textStyle.DpiScaling;
            bratetorStyle.m_strFont = textStyle.FontFamily;
            bratetorStyle.m_fSize = textStyle.FontSize;
        }
    }

    internal static class DoubleListExtensions
    {
        /// <summary>
        /// Returns the largest value while skipping NaN: a NaN maximum is replaced by the next
        /// element, and a later NaN never wins a comparison. For example, [NaN, 3, 5] gives NaN,
        /// then 3, then 5; [2, NaN, 1] gives 2; and an all-NaN list returns NaN. The guards check
        /// for null and a zero count before element 0 is read.
        /// </summary>
        internal static double GetMaximum(this SciChart.Charting3D.Model.IDoubleList doubleList)
        {
            Guard.NotNull(doubleList, "doubleList");
            Guard.NotZero(doubleList.Count, "doubleList");
            double max = doubleList[0];
            for (int index = 0; index < doubleList.Count; ++index)
            {
                if (doubleList[index] > max || double.IsNaN(max))
                    max = doubleList[index];
            }
            return max;
        }

        /// <summary>
        /// Works like GetMaximum but with a less-than test: [NaN, 4, -1] gives NaN, then 4, then
        /// -1.
        /// </summary>
        internal static double GetMinimum(this SciChart.Charting3D.Model.IDoubleList doubleList)
        {
            Guard.NotNull(doubleList, "doubleList");
            Guard.NotZero(doubleList.Count, "doubleList");
            double min = doubleList[0];
            for (int index = 0; index < doubleList.Count; ++index)
            {
                if (doubleList[index] < min || double.IsNaN(min))
                    min = doubleList[index];
            }
            return min;
        }
    }

    internal static class SellavexVector3Extensions
    {
        static SellavexVector3Extensions()
        {
            BRATETORDllLoader.InitNativeLibs();
        }

        /// <summary>
        /// Creates a new native vector, assigns the managed X, Y and Z to it and hands that native
        /// object to the caller.
        /// </summary>
        internal static SciChart.Charting3D.Interop.SELLAVEXVector3 ToSellavexVector3(this SciChart.Charting3D.Vector3 source)
        {
            var vector3 = new SciChart.Charting3D.Interop.SELLAVEXVector3();
            vector3.Assign(source.X, source.Y, source.Z);
            return vector3;
        }

        /// <summary>
        /// Reads the native x, y and z into a new managed Vector3.
        /// </summary>
        internal static SciChart.Charting3D.Vector3 ToVector3(this SciChart.Charting3D.Interop.SELLAVEXVector3 source)
        {
            return new SciChart.Charting3D.Vector3(source.x, source.y, source.z);
        }
    }

    internal static class AxisRangeExtensions
    {
        /// <summary>
        /// Applies the range only when the axis is not on AutoRange.Always and the range is valid
        /// for the axis, not null and different from the current VisibleRange. A zero duration sets
        /// the range at once, while any other duration animates to it. Returns true in either case,
        /// and false when nothing was applied.
        /// </summary>
        internal static bool TrySetVisibleRange(this SciChart.Charting3D.Axis.IAxis3D axis, SciChart.Data.Model.IRange range, System.TimeSpan duration)
        {
            if (axis.AutoRange != SciChart.Charting.Visuals.Axes.AutoRange.Always && axis.IsValidRange(range) && range != null && !range.Equals(axis.VisibleRange))
            {
                if (duration.IsZero())
                    axis.VisibleRange = range;
                else
                    axis.AnimateVisibleRangeTo(range, duration, null);
                return true;
            }
            return false;
        }
    }

    internal static class NativeVectorExtensions
    {
        static NativeVectorExtensions()
        {
            BRATETORDllLoader.InitNativeLibs();
        }

        /// <summary>
        /// Each overload clears the native vector first, then appends the source items in order, so
        /// the vector ends up holding exactly the source's contents. An empty source leaves it
        /// empty, and only the vector is guarded against null.
        /// </summary>
        internal static void CopyToVector(this System.Collections.Generic.IList<string> source, SciChart.Charting3D.Interop.Vectorstr vector)
        {
            Guard.NotNull(vector, "vector");
            vector.Clear();
            using (System.Collections.Generic.IEnumerator<string> enumerator = source.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    string current = enumerator.Current;
                    vector.Add(current);
                }
            }
        }

        /// <summary>
        /// Same copy, into a wide-string native vector.
        /// </summary>
        internal static void CopyToVector(this System.Collections.Generic.IList<string> source, SciChart.Charting3D.Interop.Vectorwstr vector)
        {
            Guard.NotNull(vector, "vector");
            vector.Clear();
            using (System.Collections.Generic.IEnumerator<string> enumerator = source.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    string current = enumerator.Current;
                    vector.Add(current);
                }
            }
        }

        /// <summary>
        /// Same copy, for floats.
        /// </summary>
        internal static void CopyToVector(this System.Collections.Generic.IList<float> source, SciChart.Charting3D.Interop.Vectorf vector)
        {
            Guard.NotNull(vector, "vector");
            vector.Clear();
            using (System.Collections.Generic.IEnumerator<float> enumerator = source.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    float current = enumerator.Current;
                    vector.Add(current);
                }
            }
        }
    }

    internal static class AxisCubeBounds
    {
        /// <summary>
        /// Inclusive test against a box centred on zero in X and Z but running from 0 up to size.Y
        /// in Y. For example, with size (200, 100, 200) the point (100, 50, -100) is inside, while
        /// (101, 50, 0) and (0, -1, 0) are outside.
        /// </summary>
        public static bool Contains(float x, float y, float z, SciChart.Charting3D.Vector3 size)
        {
            return y >= 0.0f && y <= size.Y && (z >= (double)-size.Z / 2.0f && z <= (double)size.Z / 2.0f && x >= (double)-size.X / 2.0f) && x <= (double)size.X / 2.0f;
        }
    }
}
