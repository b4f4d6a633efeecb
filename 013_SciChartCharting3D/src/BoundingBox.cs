using SciChart.Charting3D.Interop;

namespace SciChart.Charting3D
{
    /// <summary>
    /// An axis-aligned box in the 3D world, from its lowest to its highest corner: an engine box,
    /// so it can be handed to the engine as it is. It owns its native box, so dispose it when done.
    /// </summary>
    public class BoundingBox : TSRBBox
    {
        public BoundingBox(Vector3 min, Vector3 max)
        {
            Min = min;
            Max = max;
            m_vMin = min;
            m_vMax = max;
        }

        public Vector3 Min { get; private set; }

        public Vector3 Max { get; private set; }
    }
}
