/*
 * Holds the parameters for mapping double values to colors: a range, a threshold, an opacity and
 * gradient stops. Equals compares the stop lists element by element on color and offset, so
 * separately built but identical stop arrays count as equal. GetHashCode mixes the numeric fields
 * with each stop's color and offset.
 */
using System;
using System.Windows.Media;

namespace SciChart.Charting.Model.DataSeries
{
    public class DoubleToColorMappingSettings
    {
        /// <summary>
        /// Internal fields set within the assembly. Equals reads gradientStops.Length on both
        /// instances, so both need non-null stops before they are compared.
        /// </summary>
        internal GradientStop[] gradientStops;
        internal double Minimum;
        internal double Maximum;
        internal double Threshold;
        internal double Opacity;

        /// <summary>
        /// Minimum, Maximum, Threshold, Opacity and the gradient stops all take part in equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as DoubleToColorMappingSettings;
            if (other == null)
                return false;

            // double.Equals treats NaN as equal to NaN, unlike ==, so settings holding NaN still
            // equal themselves.
            if (!other.Minimum.Equals(Minimum))
                return false;
            if (!other.Maximum.Equals(Maximum))
                return false;
            if (!other.Opacity.Equals(Opacity))
                return false;
            if (!other.Threshold.Equals(Threshold))
                return false;
            if (!other.gradientStops.Length.Equals(gradientStops.Length))
                return false;

            // Deep comparison of all stops
            return AreGradientStopsEqual(other.gradientStops, gradientStops);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Opacity is left out of the hash; equal objects still hash alike because every
                // hashed field is also compared in Equals.
                var hashCode = (Minimum.GetHashCode() * 397) ^ Maximum.GetHashCode();
                hashCode = (hashCode * 397) ^ Threshold.GetHashCode();
                // Hashes the contents of the stops so that equal stop lists hash alike.
                if (gradientStops != null)
                {
                    foreach (var stop in gradientStops)
                    {
                        hashCode = (hashCode * 397) ^ stop.Color.GetHashCode();
                        hashCode = (hashCode * 397) ^ stop.Offset.GetHashCode();
                    }
                }
                return hashCode;
            }
        }

        /// <summary>
        /// Compares stops by position, so the same stops in a different order are unequal; the
        /// length check lets the method be called on its own.
        /// </summary>
        internal static bool AreGradientStopsEqual(GradientStop[] stops1, GradientStop[] stops2)
        {
            if (stops1.Length != stops2.Length)
            {
                return false;
            }

            for (int i = 0; i < stops2.Length; i++)
            {
                if (!stops2[i].Color.Equals(stops1[i].Color))
                {
                    return false;
                }

                if (!stops2[i].Offset.Equals(stops1[i].Offset))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
