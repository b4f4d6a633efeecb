/*
 * Declares how an axis maps data values to pixel coordinates and back, in single and batch form,
 * with flags for the kind of axis. It also declares how a calculator can be turned into a native
 * calculator for a given axis and data type.
 */
using System;
using SciChart.Data.Model;

namespace SciChart.Charting.Numerics.CoordinateCalculators
{
    /// <summary>
    /// Converts between data values of an axis and pixel coordinates. Point series apply one to
    /// their Y values, so it is declared with the data types.
    /// </summary>
    public interface ICoordinateCalculator<T>
    {
        bool IsCategoryAxisCalculator { get; }

        bool IsLogarithmicAxisCalculator { get; }

        bool IsPolarAxisCalculator { get; }

        bool IsDiscontinuousAxisCalculator { get; }

        bool IsHorizontalAxisCalculator { get; }

        bool HasFlippedCoordinates { get; }

        bool IsXAxisCalculator { get; }

        double Size { get; }

        double VisibleMin { get; }

        double VisibleMax { get; }

        double CoordinatesOffset { get; }

        double ViewportOffset { get; }

        bool CanSupportNativeCoordinateCalculation { get; }

        /// <summary>
        /// A DateTime overload alongside the T one lets callers convert DateTime values without
        /// knowing T.
        /// </summary>
        double GetCoordinate(DateTime dataValue);

        double GetCoordinate(T dataValue);

        void GetCoordinates(T[] dataValues, double[] coordinates, double offset);

        void GetCoordinates(T[] dataValues, double[] coordinates, int count, double offset);

        T GetDataValue(double pixelCoordinate);

        SciChart.Charting2D.Interop.CoordinateCalculator ToNativeCalculator(SciChart.Charting2D.Interop.eAxisType axisType, Type dataType);

        DoubleRange TranslateBy(double pixels, DoubleRange inputRange);

        /// <summary>
        /// Unlike the pixel overload, this one takes separate min and max fractions and any IRange.
        /// </summary>
        DoubleRange TranslateBy(double minFraction, double maxFraction, IRange inputRange);
    }
}
