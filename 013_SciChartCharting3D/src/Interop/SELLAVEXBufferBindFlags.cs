/*
 * Each member is a single bit, so flags combine with a bitwise OR; VertexBuffer | ShaderResource
 * is 9.
 */
using System;


namespace SciChart.Charting3D.Interop
{
	[Flags]
	public enum SELLAVEXBufferBindFlags
	{
		VertexBuffer = 1,
		IIndexBuffer = 2,
		ConstantBuffer = 4,
		ShaderResource = 8,
		StreamOutput = 16,
		RenderTarget = 32,
		DepthStencil = 64,
		UnorderedAccess = 128,
		Decoder = 512,
		VideoEncoder = 1024
	}
}
