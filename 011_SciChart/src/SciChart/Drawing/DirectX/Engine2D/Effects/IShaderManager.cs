/*
 * Looks up compiled shaders by name, as bytecode or raw bytes.
 */
using SharpDX.D3DCompiler;

namespace SciChart.Drawing.DirectX.Engine2D.Effects
{
    interface IShaderManager
    {
        ShaderBytecode GetByteCode(string shaderName);

        byte[] GetShaderCode(string shaderName);
    }
}
