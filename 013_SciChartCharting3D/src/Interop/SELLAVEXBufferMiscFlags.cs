/*
 * Each member is a single bit, so they can be combined with a bitwise OR. For example, Shared |
 * Structured is 66. No member uses 8, 1024 or 65536.
 */
using System;

namespace SciChart.Charting3D.Interop
{
	[Flags]
	public enum SELLAVEXBufferMiscFlags
	{
		GenerateMips = 1,
		Shared = 2,
		TextureCube = 4,
		DrawIndirectArgs = 16,
		AllowRawViews = 32,
		Structured = 64,
		ResourceClamp = 128,
		SharedKeyedMutex = 256,
		GDICompatible = 512,
		SharedNthHandle = 2048,
		RestrictedContent = 4096,
		RestrictSharedResource = 8192,
		RestrictSharedResourceDriver = 16384,
		Guarded = 32768,
		TilePool = 131072,
		Tiled = 262144,
		HWProtected = 524288
	}
}
