/*
 * Immediate-mode vertex input that takes a colour, as a Color or a packed ARGB uint, and xyz
 * positions, and can be disposed.
 */
namespace SciChart.Charting3D.Primitives
{
    using System;
    using System.Windows.Media;

    public interface IImmediateDrawContext : IDisposable
    {
        void SetVertexColor(Color color);

        void SetVertexColor(uint colorArgb);

        void SetVertex3(float x, float y, float z);
    }
}
