/// <summary>
/// Blends a color into pixel data through GlyphPainter, scaling the color's alpha by a coverage
/// value unless that value is 255.
/// </summary>
internal static class BlockWriter
{
	private const byte OpaqueAlpha = 255;

	public static void WriteBlock(GlyphPainter bmp, byte[] data, int i, RgbaColor spanInfo)
	{
		bmp.BlendPixelInto(data, i, spanInfo);
		return;
	}
	public static void WriteScrambled(GlyphPainter bmp, byte[] data, int i, RgbaColor spanInfo, int alpha)
	{
		switch (alpha)
		{
			case OpaqueAlpha:
				WriteBlock(bmp, data, i, spanInfo);
				return;
			default:
			// Scales ByteAlpha by alpha/256; for example, ByteAlpha 200 with alpha 127 gives
			// 200*128>>8 = 100.
			spanInfo.ByteAlpha = (byte)((spanInfo.ByteAlpha * (alpha + 1)) >> 8);
			bmp.BlendPixelInto(data, i, spanInfo);
			break;
		}
	}
}
