/*
 * Looks up a named shader as compiled bytecode or as raw bytes.
 */
namespace A
{
    using ShaderBytecode = SharpDX.D3DCompiler.ShaderBytecode;
    interface IShaderManager
    {
        ShaderBytecode GetShaderBytecode(string name);
        byte[] GetShaderBytes(string name);
    }
}
