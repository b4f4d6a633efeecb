/*
 * Reads a surface's byte buffer, taken from surface.uvn and indexed through surface.uvf, as
 * per-pixel 8-bit factors. Single-pixel calls either return the byte or scale a cover by it. Run
 * calls either copy a row of bytes into covers or multiply the existing covers by them. Every
 * method treats positions outside osf columns and osg rows as zero, so clipped spans come back
 * cleared.
 */
using SciChart.Data.Model;

internal sealed class BufferSampler : IPixelSampler
{
	private Surface surface;

	private uint firstValue;

	private uint secondValue;

	public static int BitDepth;

	public static int MinValue;

	public static int MaxValue;

	static BufferSampler()
	{
		BitDepth = 8;
		MinValue = 0;
		MaxValue = 255;
	}

	public BufferSampler(Surface surface, uint firstValue, uint secondValue)
	{
		this.firstValue = firstValue;
		this.surface = surface;
		this.secondValue = secondValue;
	}

	public void SetSurface(Surface surface)
	{
		this.surface = surface;
	}

	public byte ReadByte(int x, int y)
	{
		if (x >= 0 && x < surface.osf && y >= 0 && y < surface.osg)
		{
			int index = surface.uvf(x, y);
			return surface.uvn()[index];
		}
		return 0;
	}

	public byte BlendByte(int x, int y, byte cover)
	{
		if (x >= 0 && x < surface.osf && y >= 0 && y < surface.osg)
		{
			int index = surface.uvf(x, y);
			byte[] array = surface.uvn();
			// (cover*a+255)>>8 approximates cover*a/255 without a division: 255 and 255 give
			// 65280>>8 = 255, and a zero cover gives 255>>8 = 0.
			return (byte)((cover * array[index] + 255) >> 8);
		}
		return 0;
	}

	public void CopyRun(int x, int y, byte[] covers, int offset, int count)
	{
		int maxX = surface.osf - 1;
		int maxY = surface.osg - 1;
		int length = count;
		if (y < 0 || y > maxY)
		{
			ArrayOps.ClearBytes(covers, offset, count);
			return;
		}
		if (x < 0)
		{
			// Left clipping: with x = -3 and count 8, length becomes 5, the first three covers are
			// cleared, and copying starts three slots later at column 0.
			length += x;
			if (length <= 0)
			{
				ArrayOps.ClearBytes(covers, offset, count);
				return;
			}
			ArrayOps.ClearBytes(covers, offset, -x);
			offset -= x;
			x = 0;
		}
		if (x + length > maxX)
		{
			// rest counts the covers past the last column: with osf 10, x 5 and length 8, rest is
			// 3, so columns 5 to 9 are copied and the last three covers are cleared.
			int rest = x + length - maxX - 1;
			length -= rest;
			if (length <= 0)
			{
				ArrayOps.ClearBytes(covers, offset, count);
				return;
			}
			ArrayOps.ClearBytes(covers, offset + length, rest);
		}
		int index = surface.uvf(x, y);
		byte[] array = surface.uvn();
		do
		{
			covers[offset++] = array[index++];
		}
		while (--length != 0);
	}

	public void BlendRun(int x, int y, byte[] covers, int offset, int count)
	{
		int maxX = surface.osf - 1;
		int maxY = surface.osg - 1;
		int length = count;
		byte[] target = covers;
		int position = offset;
		if (y < 0 || y > maxY)
		{
			ArrayOps.ClearBytes(covers, offset, count);
			return;
		}
		if (x < 0)
		{
			length += x;
			if (length <= 0)
			{
				ArrayOps.ClearBytes(covers, offset, count);
				return;
			}
			ArrayOps.ClearBytes(target, position, -x);
			position -= x;
			x = 0;
		}
		if (x + length > maxX)
		{
			int rest = x + length - maxX - 1;
			length -= rest;
			if (length <= 0)
			{
				ArrayOps.ClearBytes(covers, offset, count);
				return;
			}
			ArrayOps.ClearBytes(target, position + length, rest);
		}
		int index = surface.uvf(x, y);
		byte[] array = surface.uvn();
		do
		{
			// Uses the same rounding product as BlendByte, applied in place so each cover is
			// scaled by the surface byte under it.
			target[position] = (byte)((target[position] * array[index] + 255) >> 8);
			position++;
			index++;
		}
		while (--length != 0);
	}
}
