namespace SciChart.Charting3D.Primitives
{
    using System;
    using System.Windows.Media;
    using SciChart.Charting3D.Interop;

    /// <summary>
    /// Instanced columns: one position, size and colour per column, frozen before it is drawn.
    /// </summary>
    public interface IColumnsMesh : IDisposable
    {
        void SetVertexColor(Color color);

        void SetVertex3(float x, float y, float z);

        void SetVertex4(float x, float y, float z, float size);

        void SetVertex4(float x, float y, float z, float sizeX, float sizeZ);

        void Freeze();

        void Draw();

        void Draw(SELLAVEXShaderEffect shaderEffect);

        void SetSelectionId(ulong selectionId);

        void SetOpacity(float opacity);
    }

    /// <summary>
    /// Lines drawn through the engine's immediate mode, ended when disposed.
    /// </summary>
    public interface IImmediateLineContext : IImmediateDrawContext
    {
    }
}
