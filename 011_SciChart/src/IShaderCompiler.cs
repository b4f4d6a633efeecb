using SharpDX.D3DCompiler;

/// <summary>
/// Looks up compiled shader code by name, either as bytecode or as raw bytes.
/// </summary>
internal interface IShaderCompiler
{
    ShaderBytecode GetByteCode(string key);
    byte[] GetShaderCode(string key);
}
