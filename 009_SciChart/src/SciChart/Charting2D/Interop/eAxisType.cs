#pragma warning disable 1591 // "Missing XML comment for publicly visible type or member"

namespace SciChart.Charting2D.Interop
{
    /// <summary>
    /// Specifies whether an axis is X or Y
    /// </summary>
    public enum eAxisType
    {
        /// <summary>
        /// X is 0 and Y is 1, following declaration order.
        /// </summary>
        X,
        Y
    }
}
