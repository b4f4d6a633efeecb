/// <summary>
/// Steps an integer from a start value toward an end value in equal fixed-point increments: the
/// step is the range shifted left by shift bits, divided by count, and Value shifts the running
/// total back.
/// </summary>
sealed class FixedStepper
{
	private int start;

	private int step;

	private int accumulator;

	private int shift;

	public FixedStepper(int shift)
	{
		this.shift = shift;
	}

	public FixedStepper(int from, int to, int count, int shift)
	{
		this.shift = shift;
		start = from;
		accumulator = 0;
		// Subtraction binds tighter than <<, so from 0 to 10 over 4 steps with shift 8 gives 2560
		// / 4 = 640, and one Advance yields Value 2; a count of zero throws DivideByZeroException.
		step = (to - from << this.shift) / count;
	}

	public void Advance()
	{
		accumulator += step;
	}

	public void Retreat()
	{
		accumulator -= step;
	}

	public void AdvanceBy(int count)
	{
		accumulator += step * count;
	}

	public void RetreatBy(int count)
	{
		accumulator -= step * count;
	}

	public int Value()
	{
		return start + (accumulator >> shift);
	}

	public int Accumulator()
	{
		return accumulator;
	}
}
