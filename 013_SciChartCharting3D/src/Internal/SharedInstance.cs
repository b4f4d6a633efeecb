/*
 * Holds one static, read-only instance of a class with no other members.
 */
using SciChart.Charting3D.Interop;

namespace SciChart.Charting3D.Internal
{
    #region Auxiliary classes
    internal sealed class SharedInstance
    {
        internal static readonly SharedInstance Instance = new SharedInstance();
    }

    #endregion
}
