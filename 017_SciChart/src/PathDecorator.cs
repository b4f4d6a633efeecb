  /// <summary>
  /// Splits a horizontal span into runs of at most 2^shift pixels and hands each run to a wrapped
  /// sink, which it re-seeds through BuildCellsInverse after every full run. It passes every other
  /// call straight to that sink. PolygonRing is a vertex list that drops vertices lying within
  /// 1E-14 of their neighbour. Vertex2 is the point type it stores, and Grid2 is a jagged row-major
  /// 2D array.
  /// </summary>
  internal class PathDecorator : IPathSink
  {
    /// <summary>
    /// subdivSize is 2^subdivShift, the longest run passed to the inner sink at once; with the
    /// default shift of 4 it is 16.
    /// </summary>
    private int subdivShift;
    private int subdivSize;
    private int subdivMask;
    private IPathSink inner;
    private int sourceX;
    private double sourceY;
    /// <summary>
    /// Counts pixels stepped in the current run; Flush re-seeds the inner sink once this reaches
    /// subdivSize.
    /// </summary>
    private int position;
    /// <summary>
    /// Pixels of the whole span not yet stepped past, so the last run can be shorter than
    /// subdivSize.
    /// </summary>
    private int remaining;
    private const int SubpixelShift = 8;
    private const int SubpixelScale = 256;

    public PathDecorator(IPathSink sink)
      : this(sink, 4)
    {
    }

    public PathDecorator(IPathSink sink, int shift)
    {
      subdivShift = shift;
      subdivSize = 1 << this.subdivShift;
      subdivMask = this.subdivSize - 1;
      inner = sink;
    }

    public PathDecorator(
      IPathSink sink,
      double x,
      double y,
      int length,
      int shift)
      : this(sink, shift)
    {
      BuildCells(x, y, length);
    }

    public IPathSink GetInner()
    {
      return inner;
    }

    public void SetInner(IPathSink sink)
    {
      inner = sink;
    }

    public ElementList Tile()
    {
      return inner.Tile();
    }

    public void Tile(ElementList list)
    {
      inner.Tile(list);
    }

    public int GetShift()
    {
      return subdivShift;
    }

    /// <summary>
    /// Size and mask are recomputed here so the three fields always stay consistent with the shift.
    /// </summary>
    public void SetShift(int shift)
    {
      subdivShift = shift;
      subdivSize = 1 << this.subdivShift;
      subdivMask = this.subdivSize - 1;
    }

    public void BuildCells(double x, double y, int length)
    {
      position = 1;
      // Start x is kept in 1/256 pixel units, already advanced by one pixel. For x = 10.0 it holds
      // 2816, which is 11 * 256.
      this.sourceX = ArrayOps.RoundToNearestInt(x * 256.0) + SubpixelScale;
      sourceY = y;
      remaining = length;
      // Only the first run goes to the inner sink; for length 40 and shift 4 that is 16.
      if (length > this.subdivSize)
        length = this.subdivSize;
      this.inner.BuildCells(x, y, length);
    }

    /// <summary>
    /// Called once per pixel after the inner sink has stepped, so position tracks how far into the
    /// current run the span has got.
    /// </summary>
    public void Flush()
    {
      this.inner.Flush();
      // Trace for BuildCells(10.0, y, 40): on the 16th call, position is 16, sourceX is 26 * 256
      // and remaining is 25.
      if (this.position >= this.subdivSize)
      {
        int length = this.remaining;
        if (length > this.subdivSize)
          length = this.subdivSize;
        // The inner sink receives the end of the next run (26 + 16 = 42 in the trace), so it
        // interpolates from where it stands now to that point.
        this.inner.BuildCellsInverse(this.sourceX / 256.0 + length, this.sourceY, length);
        // Reset to 0 because the increment below brings it to 1, matching the value BuildCells
        // starts from.
        this.position = 0;
      }
      this.sourceX += SubpixelScale;
      ++this.position;
      --this.remaining;
    }

    public void GetFirstPair(out int x, out int y)
    {
      this.inner.GetFirstPair(out x, out y);
    }

    public void BuildCellsInverse(double x, double y, int length)
    {
      this.inner.BuildCellsInverse(x, y, length);
    }

    public void GetSecondPair(out int first, out int second)
    {
      this.inner.GetSecondPair(out first, out second);
    }
  }

  internal class PolygonRing : DynamicList<Vertex2>
  {
    /// <summary>
    /// A trailing vertex that coincides with the one before it is popped first, so the list never
    /// ends in two equal points.
    /// </summary>
    public override void Add(Vertex2 vertex)
    {
      if (this.GetCount() > 1)
      {
        if (!this.Items[this.GetCount() - 2].IsDistinctFrom(this.Items[this.GetCount() - 1]))
          base.Pop();
      }
      base.Add(vertex);
    }

    /// <summary>
    /// Replaces the last vertex rather than extending the list.
    /// </summary>
    public void AppendVertex(Vertex2 vertex)
    {
      base.Pop();
      Add(vertex);
    }

    /// <summary>
    /// Collapses coincident trailing pairs: the last vertex is kept and the one before it is
    /// dropped. When the ring is closed, trailing vertices equal to the first are also removed,
    /// leaving at least one vertex.
    /// </summary>
    public void Simplify(bool closed)
    {
      while (this.GetCount() > 1)
      {
        if (this.Items[this.GetCount() - 2].IsDistinctFrom(this.Items[this.GetCount() - 1]))
          break;
        Vertex2 last = this[this.GetCount() - 1];
        base.Pop();
        AppendVertex(last);
      }
      if (!closed)
        return;
      while (this.GetCount() > 1)
      {
        if (this.Items[this.GetCount() - 1].IsDistinctFrom(this.Items[0]))
          break;
        base.Pop();
      }
    }

    /// <summary>
    /// Wraps around, so index 0 yields the last vertex; count must be nonzero or the modulo divides
    /// by zero.
    /// </summary>
    internal Vertex2 Previous(int index)
    {
      return this[(index + this.count - 1) % this.count];
    }

    internal Vertex2 At(int index)
    {
      return this[index];
    }

    internal Vertex2 Next(int index)
    {
      return this[(index + 1) % this.count];
    }
  }

    internal struct Vertex2
  {
    public double X;
    public double Y;
    public double Distance;

    public Vertex2(double x, double y)
    {
      this.X = x;
      this.Y = y;
      this.Distance = 0.0;
    }

    /// <summary>
    /// Stores the measured distance in Distance as a side effect, or 1E+14 when the points are
    /// within 1E-14 of each other.
    /// </summary>
    public bool IsDistinctFrom(Vertex2 other)
    {
      double distance = GeometryMath.Distance(this.X, this.Y, other.X, other.Y);
      this.Distance = distance;
      bool distinct = distance > 1E-14;
      if (!distinct)
        this.Distance = 1E+14;
      return distinct;
    }
  }

  internal class Grid2<T>
  {
    private T[][] rows;

    /// <summary>
    /// Rows are indexed by y and columns by x, matching the order of the Get and Set arguments.
    /// </summary>
    public Grid2(int width, int height)
    {
      this.rows = new T[height][];
      for (int row = 0; row < height; ++row)
      {
        this.rows[row] = new T[width];
      }
    }

    public int Width
    {
      get
      {
        // Read from row 0, so a grid built with height 0 throws here.
        return this.GetRow(0).Length;
      }
    }

    public int Height
    {
      get
      {
        return this.rows.Length;
      }
    }

    public T[] GetRow(int row)
    {
      return this.rows[row];
    }

    public void Fill(T value)
    {
      for (int row = 0; row < this.Height; ++row)
      {
        T[] items = this.GetRow(row);
        for (int column = 0; column < this.Width; ++column)
        {
          items[column] = value;
        }
      }
    }

    public T Get(int x, int y)
    {
      return this.GetRow(y)[x];
    }

    public void Set(int x, int y, T value)
    {
      this.GetRow(y)[x] = value;
    }
  }
