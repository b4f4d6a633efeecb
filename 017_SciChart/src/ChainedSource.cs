/// <summary>
/// Maps a run of pixels through a transform at its two ends and interpolates linearly between
/// them.
/// </summary>
internal sealed class ChainedSource : IPathSink
{
    private const int SubpixelScale = 256;

    private ElementList transform;
    private Stepper stepX;
    private Stepper stepY;

    public ChainedSource(ElementList transform)
    {
        this.transform = transform;
    }

    public ElementList Tile()
    {
        return transform;
    }

    public void Tile(ElementList list)
    {
        transform = list;
    }

    public void BuildCells(double x, double y, int length)
    {
        int x1, y1, x2, y2;
        Map(x, y, out x1, out y1);
        Map(x + length, y, out x2, out y2);
        stepX = new Stepper(x1, x2, length);
        stepY = new Stepper(y1, y2, length);
    }

    public void BuildCellsInverse(double x, double y, int length)
    {
        int x2, y2;
        Map(x, y, out x2, out y2);
        stepX = new Stepper(stepX.Value, x2, length);
        stepY = new Stepper(stepY.Value, y2, length);
    }

    public void Flush()
    {
        stepX.Next();
        stepY.Next();
    }

    public void GetFirstPair(out int x, out int y)
    {
        x = stepX.Value;
        y = stepY.Value;
    }

    /// <summary>
    /// A linear mapping has one scale over the run; it is reported as one pixel per pixel.
    /// </summary>
    public void GetSecondPair(out int first, out int second)
    {
        first = SubpixelScale;
        second = SubpixelScale;
    }

    private void Map(double x, double y, out int mappedX, out int mappedY)
    {
        transform.TransformPoint(ref x, ref y);
        mappedX = (int)System.Math.Round(x * SubpixelScale);
        mappedY = (int)System.Math.Round(y * SubpixelScale);
    }

    /// <summary>
    /// Steps an integer from one value to another in count equal steps, spreading the remainder
    /// so the last step lands exactly.
    /// </summary>
    private struct Stepper
    {
        private readonly int count;
        private readonly int lift;
        private readonly int rem;
        private int mod;

        public Stepper(int from, int to, int count)
        {
            this.count = count <= 0 ? 1 : count;
            lift = (to - from) / this.count;
            rem = (to - from) % this.count;
            mod = rem;
            Value = from;
            if (mod <= 0)
            {
                mod += this.count;
                rem += this.count;
                lift--;
            }

            mod -= this.count;
        }

        public int Value { get; private set; }

        public void Next()
        {
            mod += rem;
            Value += lift;
            if (mod > 0)
            {
                mod -= count;
                Value++;
            }
        }
    }
}
