/// <summary>
/// Holds an integer cross product of the x1,y1–x2,y2 edge against point x+128,y+128 in Geometry.gyd
/// units; each Advance adds deltaY, pre-shifted left by four.
/// </summary>
internal struct Accumulator
{
	private int deltaX;

	private int deltaY;

	private int value;

	public Accumulator(int x1, int y1, int x2, int y2, int x, int y)
	{
		deltaX = Geometry.gyd(x2) - Geometry.gyd(x1);
		deltaY = Geometry.gyd(y2) - Geometry.gyd(y1);
		value = (Geometry.gyd(x + 128) - Geometry.gyd(x2)) * deltaY - (Geometry.gyd(y + 128) - Geometry.gyd(y2)) * deltaX;
		deltaX <<= 4;
		deltaY <<= 4;
	}

	public void Advance()
	{
		value += deltaY;
	}

	public int GetAccumulated()
	{
		return value;
	}
}
