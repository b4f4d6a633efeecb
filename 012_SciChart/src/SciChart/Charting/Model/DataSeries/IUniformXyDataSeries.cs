using System.Collections.Generic;

namespace SciChart.Charting.Model.DataSeries
{
    // DOC BRIEF: Marker interface for generic version of IYDataSeries
    public interface IUniformXyDataSeries : IDataSeries
    {
        // DOC BRIEF: Gets or sets the first XValue that prefixes the Y-Values
        double XStart { get; set; }

        // DOC BRIEF: Gets or sets the XStep size after which the next Y-Value relates
        double XStep { get; set; }
        /// <summary>
        /// X is derived: index i maps to XStart + i × XStep, e.g. XStart 10, XStep 0.5, index 4
        /// gives 12.
        /// </summary>
        double GetXValue(int index);
    }

    // DOC BRIEF: Defines a generic DataSeries that has only YValues
    public interface IUniformXyDataSeries<TY> : IUniformXyDataSeries, IDataSeries
    {
        // DOC BRIEF: Gets a reference to the Y-Values in the Series
        IList<TY> YValues { get; }

        /// <summary>
        /// Entry i belongs to the Y value at index i of YValues.
        /// </summary>
        IList<IPointMetadata> Metadata { get; }

        // DOC BRIEF: Gets or sets the YValue at the specified index
        TY this[int i] { get; set; }

        // DOC BRIEF: Appends the specified YValue 
        void Append(TY yValue);
        /// <summary>
        /// Overload that also stores metadata for the appended Y value.
        /// </summary>
        void Append(TY yValue, IPointMetadata metadata);

        // DOC BRIEF: Appends the specified array of YValues
        void Append(IEnumerable<TY> yValues);
        /// <summary>
        /// yValues and metadata are parallel sequences paired by position.
        /// </summary>
        void Append(IEnumerable<TY> yValues, IEnumerable<IPointMetadata> metadata);

        // DOC BRIEF: Resets the DataSeries with the specified IEnumerable of new YValues
        void Reset(IEnumerable<TY> yValues);
        /// <summary>
        /// Reset replaces the current Y values instead of appending to them; metadata pairs by
        /// position.
        /// </summary>
        void Reset(IEnumerable<TY> yValues, IEnumerable<IPointMetadata> metadata);

        // DOC BRIEF: Updates the YValue of the current series with the specified range in the source array
        void Update(int destinationIndex, IList<TY> source, int sourceIndex, int count);

        // DOC BRIEF: Updates the YValue at the specified index with the specified values
        void Update(int index, TY yValue);
        /// <summary>
        /// Overload that also replaces the metadata at index.
        /// </summary>
        void Update(int index, TY yValue, IPointMetadata metadata);
        
        // DOC BRIEF: Removes a range of YValues from the DataSeries
        void RemoveRange(int startIndex, int count);

        // DOC BRIEF: Removes the YValue at the specified zero-bassed index from the DataSeries
        void RemoveAt(int index);

        // DOC BRIEF: Inserts the YValue at the specified zero-bassed index from the DataSeries
        void Insert(int index, TY yValue);
        /// <summary>
        /// Overload that also stores metadata for the inserted Y value.
        /// </summary>
        void Insert(int index, TY yValue, IPointMetadata metadata);

        // DOC BRIEF: Inserts the YValues at the specified zero-bassed index from the DataSeries
        void InsertRange(int index, IEnumerable<TY> yValues);
        /// <summary>
        /// The first element lands at index; yValues and metadata pair up by position.
        /// </summary>
        void InsertRange(int index, IEnumerable<TY> yValues, IEnumerable<IPointMetadata> metadata);
    }
}
