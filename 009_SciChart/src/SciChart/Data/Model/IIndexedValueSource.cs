namespace SciChart.Data.Model
{
    /// <summary>
    /// A point series whose X value at an index can be read directly, or its index taken as X.
    /// </summary>
    internal interface IIndexedValueSource
    {
        double GetXValue(int index, bool ignoreIndexes);
    }
}
