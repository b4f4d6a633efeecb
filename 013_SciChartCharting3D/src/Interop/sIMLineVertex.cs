using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media.Media3D;

namespace SciChart.Charting3D.Interop
{
    /// <summary>
    /// A vertex describing a single straight line segment with a start and an end point
    /// </summary>
    // ReSharper disable once InconsistentNaming
    [StructLayout(LayoutKind.Explicit, Size = 64)]
    public struct sIMLineVertex
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="sIMLineVertex"/> struct. 
        /// </summary>
        /// <param name="positionStart">The position at the start of the line</param>
        /// <param name="positionEnd">The position at the end of the line</param>
        /// <param name="thickness">The thickness of the line</param>
        /// <param name="colorStart">The color at the start of the line</param>
        /// <param name="colorEnd">The color at the end of the line</param>
        /// <param name="entityId">The id of the entity</param>
        /// <param name="vertexIdStart">The id of the start vertex for selections</param>
        /// <param name="vertexIdEnd">The id of the end vertex for selections</param>
        /// <param name="isAntialiased">Indicates whether the line should be antialiased</param>
        public sIMLineVertex(sIMVector3 positionStart, sIMVector3 positionEnd, float thickness, uint colorStart, uint colorEnd, uint entityId, uint vertexIdStart, uint vertexIdEnd, bool isAntialiased)
        {
            // Stored widened to four floats with W set to 0, so the start point fills offsets 0 to
            // 15 and the end point begins at offset 16; (1, 2, 3) is written as (1, 2, 3, 0).
            m_PositionA = (sIMVector4) positionStart;
            m_PositionB = positionEnd;
            // Thickness is packed as (-thickness, 0, width). Antialiasing adds 2 to the width
            // only, so thickness 3 becomes (-3, 0, 5), or (-3, 0, 3) without antialiasing.
            m_Thickness = new sIMVector3(-thickness, 0, isAntialiased ? thickness + 2 : thickness);
            m_uiColor = colorStart;
            m_uiColorB = colorEnd;
            // The entity id is written to both A selection slots, so either end of the line
            // reports the same entity when picked.
            m_uiSelectionColorA = entityId;
            m_uiOtherSelectionColorA = entityId;
            // The B selection slots hold the vertex ids, start then end, not colors.
            m_uiSelectionColorB = vertexIdStart;
            m_uiOtherSelectionColorB = vertexIdEnd;
        }

        /// <summary>
        /// The position at the start of the line
        /// </summary>
        [FieldOffset(0)]
        public sIMVector4 m_PositionA;

        /// <summary>
        /// The position at the end of the line
        /// </summary>
        [FieldOffset(16)]
        public sIMVector3 m_PositionB;

        /// <summary>
        /// The line thickness
        /// </summary>
        [FieldOffset(28)]
        public sIMVector3 m_Thickness;

        /// <summary>
        /// The color at the start of the line
        /// </summary>
        [FieldOffset(40)]
        // ReSharper disable once InconsistentNaming
        public uint m_uiColor;

        /// <summary>
        /// The color at the end of the line
        /// </summary>
        [FieldOffset(44)]
        // ReSharper disable once InconsistentNaming
        public uint m_uiColorB;

        /// <summary>
        /// The entity id for selections
        /// </summary>
        [FieldOffset(48)]
        // ReSharper disable once InconsistentNaming
        public uint m_uiSelectionColorA;

        /// <summary>
        /// The entity id for selections
        /// </summary>
        [FieldOffset(52)]
        // ReSharper disable once InconsistentNaming
        public uint m_uiOtherSelectionColorA;

        /// <summary>
        /// The id of the start vertex for selections
        /// </summary>
        [FieldOffset(56)]
        // ReSharper disable once InconsistentNaming
        public uint m_uiSelectionColorB;

        /// <summary>
        /// The id of the end vertex for selections
        /// </summary>
        [FieldOffset(60)]
        // ReSharper disable once InconsistentNaming
        public uint m_uiOtherSelectionColorB;
    }
}
