/*
 * A trading annotation built from base points: it sets and updates them as IComparable data
 * values, reports them as a ComparablePoint array and raises AnnotationCreated.
 */
using System;
using SciChart.Charting.ChartModifiers;
using SciChart.Charting.DrawingTools.TradingAnnotations.Models;

namespace SciChart.Charting.DrawingTools.TradingAnnotations
{
    public interface ITradingAnnotation
    {
        event EventHandler<AnnotationCreationArgs> AnnotationCreated;

        bool IsCreated { get; }
        void SetBasePoint(IComparable x, IComparable y);
        void UpdateBasePoint(int index, IComparable x, IComparable y);
        ComparablePoint[] GetBaseDataValues();
        void SetCashedBasePoints();
    }
}
