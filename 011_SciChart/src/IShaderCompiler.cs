using SharpDX.D3DCompiler;

/// <summary>
/// Compiles shader source either to bytecode or to raw bytes.
/// </summary>
internal interface IShaderCompiler
{
    ShaderBytecode CompileShader(string source);
    byte[] CompileToBytes(string source);
}
