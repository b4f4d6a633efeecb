// ReSharper disable once CheckNamespace
namespace SciChart.Charting3D.Primitives
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media;
    using SciChart.Charting3D.Axis;
    using SciChart.Data.Model;

    /// <summary>
    /// Holds a full set of axis drawing settings as plain mutable properties and gives the type
    /// value equality: two descriptors are equal when every property matches, including the
    /// contents and order of the four lists, and GetHashCode folds in the same properties so equal
    /// instances hash alike. Because the hash depends on mutable state, changing any property after
    /// using an instance as a dictionary key or set member leaves it filed under its old hash.
    /// </summary>
    public class AxisDescriptor : IAxisDescriptor
    {
        /// <summary>
        /// Starts all four lists empty rather than null, so two fresh descriptors compare equal and
        /// can be hashed; GetHashCode enumerates these lists without null checks, so assign a list,
        /// not null, to any of them when the descriptor will be hashed.
        /// </summary>
        public AxisDescriptor()
        {
            MajorCoordinates = new List<float>();
            MinorCoordinates = new List<float>();
            TickLabels = new List<string>();
            ExponentialTickLabels = new List<string>();
        }

        public string AxisTitle { get; set; }

        public float AxisSize { get; set; }

        public List<float> MajorCoordinates { get; set; }

        public List<float> MinorCoordinates { get; set; }

        public List<string> TickLabels { get; set; }

        public List<string> ExponentialTickLabels { get; set; }

        public LineStyle MajorLineStyle { get; set; }

        public LineStyle MajorTickStyle { get; set; }

        public LineStyle MinorLineStyle { get; set; }

        public LineStyle MinorTickStyle { get; set; }

        public TextStyle TitleStyle { get; set; }

        public TextStyle LabelStyle { get; set; }

        public bool DrawMajorGridLines { get; set; }

        public bool DrawMinorGridLines { get; set; }

        public bool DrawMajorTicks { get; set; }

        public bool LabelDepthTestEnabled { get; set; }

        public bool DrawMinorTicks { get; set; }

        public bool DrawBands { get; set; }


        public bool DrawLabels { get; set; }

        public bool DrawTitle { get; set; }

        public Color BandColor { get; set; }

        public Color BackgroundColor { get; set; }

        public bool IsVisible { get; set; }

        public float BorderThickness { get; set; }

        public Color BorderColor { get; set; }

        public float TickLabelsOffset { get; set; }

        public bool SmoothLabelOverlapAvoidance { get; set; }

        public bool IsLabelCullingEnabled { get; set; }

        public bool HasFlippedCoordinates { get; set; }

        public double LogarithmicBase { get; set; }

        public DoubleRange VisibleRange { get; set; }

        public float TitleOffset { get; set; }

        public AxisTitleOrientation3D TitleOrientation { get; set; }

        public TickLabelOrientation3D TickLabelOrientation { get; set; }

		#region Equality

        /// <summary>
        /// A null argument and an object of another type both end as false: the null check returns
        /// early, and `as` turns a foreign type into null for the typed overload. The same
        /// reference short-circuits to true before any property is read.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return this.Equals(obj as AxisDescriptor);
        }

        /// <summary>
        /// Compares property by property and returns false at the first mismatch, with the title
        /// checked first. The static string.Equals is ordinal and case-sensitive, so "Depth" and
        /// "depth" differ, while two null titles count as equal.
        /// </summary>
        protected bool Equals(AxisDescriptor other)
        {
            if (other == null)
            {
                return false;
            }

            bool titleEqual = string.Equals(this.AxisTitle, other.AxisTitle);
            if (!titleEqual)
            {
                return false;
            }

            // Float sizes and offsets are compared with Equals rather than ==, so two NaN values
            // count as equal, which keeps them consistent with their hash codes; object.Equals
            // handles styles that are null on either or both sides.
            if (!this.AxisSize.Equals(other.AxisSize)
                || !ListsEqual(this.MajorCoordinates, other.MajorCoordinates)
                || !ListsEqual(this.MinorCoordinates, other.MinorCoordinates)
                || !ListsEqual(this.TickLabels, other.TickLabels)
                || !ListsEqual(this.ExponentialTickLabels, other.ExponentialTickLabels)
                || !object.Equals(this.MajorLineStyle, other.MajorLineStyle)
                || !object.Equals(this.MajorTickStyle, other.MajorTickStyle)
                || !object.Equals(this.MinorLineStyle, other.MinorLineStyle)
                || !object.Equals(this.MinorTickStyle, other.MinorTickStyle)
                || !object.Equals(this.TitleStyle, other.TitleStyle)
                || !object.Equals(this.LabelStyle, other.LabelStyle)
                || this.DrawMajorGridLines != other.DrawMajorGridLines
                || this.DrawMajorTicks != other.DrawMajorTicks
                || this.DrawMinorGridLines != other.DrawMinorGridLines
                || this.DrawMinorTicks != other.DrawMinorTicks
                || this.LabelDepthTestEnabled != other.LabelDepthTestEnabled
                || this.DrawBands != other.DrawBands
                || !this.BandColor.Equals(other.BandColor)
                || this.DrawLabels != other.DrawLabels
                || this.DrawTitle != other.DrawTitle
                || !this.BackgroundColor.Equals(other.BackgroundColor)
                || this.IsVisible != other.IsVisible
                || this.HasFlippedCoordinates != other.HasFlippedCoordinates
                || this.SmoothLabelOverlapAvoidance != other.SmoothLabelOverlapAvoidance
                || this.IsLabelCullingEnabled != other.IsLabelCullingEnabled
                || !this.BorderThickness.Equals(other.BorderThickness)
                || !this.BorderColor.Equals(other.BorderColor)
                || !this.TickLabelsOffset.Equals(other.TickLabelsOffset)
                || !this.TickLabelOrientation.Equals(other.TickLabelOrientation)
                || !this.TitleOffset.Equals(other.TitleOffset)
                || this.TitleOrientation != other.TitleOrientation)
            {
                return false;
            }

            if (this.TickLabelOrientation != other.TickLabelOrientation)
            {
                return false;
            }

            // double.Equals likewise treats two NaN bases as equal.
            if (!this.LogarithmicBase.Equals(other.LogarithmicBase))
            {
                return false;
            }

            // A null range equals only another null range; otherwise the comparison is left to the
            // range type's own Equals, which receives the other range even when that one is null.
            return this.VisibleRange != null
                ? this.VisibleRange.Equals(other.VisibleRange)
                : other.VisibleRange == null;
        }

        /// <summary>
        /// Starts from the title's hash, or 0 for a null title, then for each value multiplies the
        /// running total by 397 and XORs the value's hash in; the multiplication wraps on overflow
        /// in C#'s default unchecked context. Every property compared in Equals is folded in here,
        /// so equal descriptors get equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = this.AxisTitle != null ? this.AxisTitle.GetHashCode() : 0;
            hashCode = (hashCode * 397) ^ this.AxisSize.GetHashCode();

            // Folding each coordinate in turn makes the hash order-sensitive, like SequenceEqual:
            // lists [1, 2] and [2, 1] usually give different running totals and never compare
            // equal.
            foreach (float coordinate in this.MajorCoordinates)
            {
                hashCode = (hashCode * 397) ^ coordinate.GetHashCode();
            }

            foreach (float coordinate in this.MinorCoordinates)
            {
                hashCode = (hashCode * 397) ^ coordinate.GetHashCode();
            }

            // Each label's string hash is taken directly, so the label lists are expected to hold
            // no null entries when hashing.
            foreach (string tickLabel in this.TickLabels)
            {
                hashCode = (hashCode * 397) ^ tickLabel.GetHashCode();
            }

            foreach (string expTickLabel in this.ExponentialTickLabels)
            {
                hashCode = (hashCode * 397) ^ expTickLabel.GetHashCode();
            }

            // Null styles and a null VisibleRange contribute 0, matching object.Equals treating
            // two nulls as equal.
            hashCode = (hashCode * 397) ^ (this.MajorLineStyle != null ? this.MajorLineStyle.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (this.MajorTickStyle != null ? this.MajorTickStyle.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (this.MinorLineStyle != null ? this.MinorLineStyle.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (this.MinorTickStyle != null ? this.MinorTickStyle.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (this.TitleStyle != null ? this.TitleStyle.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (this.LabelStyle != null ? this.LabelStyle.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ (this.VisibleRange != null ? this.VisibleRange.GetHashCode() : 0);
            hashCode = (hashCode * 397) ^ this.HasFlippedCoordinates.GetHashCode();
            hashCode = (hashCode * 397) ^ this.DrawMajorGridLines.GetHashCode();
            hashCode = (hashCode * 397) ^ this.DrawMinorGridLines.GetHashCode();
            hashCode = (hashCode * 397) ^ this.DrawMajorTicks.GetHashCode();
            hashCode = (hashCode * 397) ^ this.DrawMinorTicks.GetHashCode();
            hashCode = (hashCode * 397) ^ this.DrawBands.GetHashCode();
            hashCode = (hashCode * 397) ^ this.DrawLabels.GetHashCode();
            hashCode = (hashCode * 397) ^ this.DrawTitle.GetHashCode();
            hashCode = (hashCode * 397) ^ this.BandColor.GetHashCode();
            hashCode = (hashCode * 397) ^ this.BackgroundColor.GetHashCode();
            hashCode = (hashCode * 397) ^ this.IsVisible.GetHashCode();
            hashCode = (hashCode * 397) ^ this.LabelDepthTestEnabled.GetHashCode();
            hashCode = (hashCode * 397) ^ this.SmoothLabelOverlapAvoidance.GetHashCode();
            hashCode = (hashCode * 397) ^ this.IsLabelCullingEnabled.GetHashCode();
            hashCode = (hashCode * 397) ^ this.TickLabelOrientation.GetHashCode();
            hashCode = (hashCode * 397) ^ this.BorderThickness.GetHashCode();
            hashCode = (hashCode * 397) ^ this.BorderColor.GetHashCode();
            hashCode = (hashCode * 397) ^ this.TickLabelsOffset.GetHashCode();
            hashCode = (hashCode * 397) ^ this.TitleOffset.GetHashCode();
            hashCode = (hashCode * 397) ^ this.TitleOrientation.GetHashCode();
            hashCode = (hashCode * 397) ^ this.TickLabelOrientation.GetHashCode();
            hashCode = (hashCode * 397) ^ this.LogarithmicBase.GetHashCode();

            return hashCode;
        }

        /// <summary>
        /// Two lists are equal when they are the same instance, which includes both being null, or
        /// when both are non-null with equal items in the same order under T's default equality; a
        /// null list never equals an empty one.
        /// </summary>
        private static bool ListsEqual<T>(List<T> first, List<T> second)
        {
            return ReferenceEquals(first, second)
                || (first != null && second != null && first.SequenceEqual(second));
        }

        #endregion
    }
}
