/*
 * Common mesh contract: immediate vertex input plus freezing, drawing with or without a shader
 * effect, a selection id and opacity.
 */
namespace SciChart.Charting3D.Primitives
{
    using Interop;

    public interface IMeshBase : IImmediateDrawContext
    {
        void Freeze();

        void Draw();

        void Draw(SELLAVEXShaderEffect shader);

        void SetVertex4(float x, float y, float z, float w);

        void SetSelectionId(ulong selectionId);

        void SetOpacity(float opacity);
    }
}
