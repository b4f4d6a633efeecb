/*
 * Internal pairing of an interop font object with an int instance count.
 */
namespace SciChart.Charting3D.Visuals.Primitives
{
    internal struct FontValue
    {
        internal Interop.SELLAVEXFont SELLAVEXFont;
        internal int InstanceCount;
    }
}
