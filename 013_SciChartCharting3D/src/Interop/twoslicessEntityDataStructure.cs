/*
 * Defines two interop records with fixed byte layouts: a 36-byte vertex, with the position at
 * offset 0, the texture coordinate at 16 and then three uint colours, and a 12-byte point metadata
 * record.
 */
using System.Runtime          .InteropServices;

namespace SciChart.Charting3D.Interop
{
    [StructLayout(LayoutKind.Explicit, Size = 36)]
    public struct sIMVertex
    {
        [FieldOffset(0 )] public sIMVector4 m_Position        ;
        [FieldOffset(16)] public sIMVector2 m_TexCoord        ;
        [FieldOffset(24)] public uint       m_uiColor         ;
        [FieldOffset(28)] public uint       m_uiSelectionColorA;
        [FieldOffset(32)] public uint       m_uiSelectionColorB;
    }

    [StructLayout   (LayoutKind.Explicit, Size = 12)]
    public struct         sPointMetadata
    {
        [FieldOffset(0)] public float       m_PointScale ;
        [FieldOffset(4)] public uint        m_Color      ;
        /// <summary>
        /// This flag takes one byte, and the declared size of 12 pads the record past it.
        /// </summary>
        [FieldOffset(8)] public byte        m_IsColorSpecified;
    };
}
