/*
 * Copies the cursor label settings of a managed axis cursor descriptor into its native interop
 * counterpart. The static constructor calls the native library loader before the first extension
 * call runs, so the native libraries are in place before any interop object is touched.
 */
namespace SciChart.Charting3D.Common.Extensions
{
    using System;

    using SciChart.Charting3D.Extensions;
    using SciChart.Charting3D.Interop;
    using SciChart.Charting3D.Internal;
    using SciChart.Charting3D.Visuals.Primitives;

    internal static class AxisCursorDescriptorExtensions
    {
        static AxisCursorDescriptorExtensions()
        {
            BRATETORDllLoader.InitNativeLibs();
        }

        /// <summary>
        /// Copies cursor label settings onto an existing native descriptor; the caller owns
        /// bratetorAxis and it must not be null.
        /// </summary>
        internal static void ToBRATETORAxisCursorDescriptor(this IAxisCursorDescriptor axis, BRATETORAxisCursorDescriptor bratetorAxis)
        {
            if (bratetorAxis == null) throw new ArgumentNullException(nameof(bratetorAxis));
            
            // Text, position and the enabled flag are copied as plain values on every call.
            bratetorAxis.m_strCursorLabelText = axis.CursorLabelText;
            bratetorAxis.m_fCursorLabelPosition = axis.CursorLabelPosition;
            bratetorAxis.m_bCursorLabelsEnabled = axis.CursorLabelEnabled;
            // A null label style leaves the descriptor's existing text style in place rather than
            // clearing it.
            if (axis.CursorLabelStyle != null)
                axis.CursorLabelStyle.ToBratetorTextStyle(bratetorAxis.m_AxisLabelTextStyle);
        }
    }
}
