/// <summary>
/// spline the points using a natural cubic spline.
/// 
/// a natural spline has 'zero curvature' at the two endpoints.
/// 
/// The second derivative at each data point is found by solving a
/// tridiagonal system; each segment between two data points is then a
/// cubic determined by its end values and end second derivatives.
/// </summary>
public sealed class CubicSpline
{
   /// <summary>
   /// Buffer layout in data: [0, capacity) second derivatives, [capacity, 2*capacity) x values,
   /// [2*capacity, 3*capacity) y values.
   /// </summary>
   int capacity;
   int count;
   int xOffset;
   int yOffset;
   ResizableArray<double> data = new ResizableArray<double>(16);
   int lastSegment;
   public CubicSpline()
   {
      capacity = 0;
      count = 0;
      xOffset = 0;
      yOffset = 0;
      lastSegment = -1;
   }
   public CubicSpline(int pointCount)
   {
      capacity = 0;
      count = 0;
      xOffset = 0;
      yOffset = 0;
      lastSegment = -1;
      Allocate(pointCount);
   }
   public CubicSpline(int pointCount, double[] xs, double[] ys)
   {
      capacity = 0;
      count = 0;
      xOffset = 0;
      yOffset = 0;
      lastSegment = -1;
      Initialize(pointCount, xs, ys);
   }
   /// <summary>
   /// reserve room for the given number of points and clear the list
   /// </summary>
   public void Allocate(int pointCount)
   {
      // Two or fewer points never reserve storage, so AddPoint stores nothing and count stays 0.
      if (pointCount > 2)
      {
         // Storage only grows; a smaller request reuses the larger buffer with its offsets.
         if (pointCount > capacity)
         {
            data.SetCapacity(pointCount * 3);
            capacity = pointCount;
            xOffset = capacity;
            yOffset = capacity * 2;
         }
      }
      count = 0;
      lastSegment = -1;
   }
   /// <summary>
   /// add another point to the list
   /// </summary>
   public void AddPoint(double x, double y)
   {
      // Points beyond capacity are dropped. Callers must add them in increasing x order for the
      // segment search to work.
      if (count < capacity)
      {
         data[xOffset + count] = x;
         data[yOffset + count] = y;
         ++count;
      }
   }
   /// <summary>
   /// solve a tridiagonal matrix equation for the second derivative of 
   /// the set of points a spline is to be fit through.
   /// 
   /// The number of points in the set must be greater than two.
   /// </summary>
   public void ComputeSecondDerivatives()
   {
      if (2 < count)
      {
         int i;
         for (i = 0; i < count; ++i)
         {
            // Second derivatives are zeroed first so the natural end conditions hold at index 0
            // and last.
            data[i] = 0;
         }
         var size = 3 * count;
         var work = new ResizableArray<double>(size);
         for (i = 0; i < size; ++i)
         {
            work[i] = 0;
         }
         var weightOffset = count;
         var rhsOffset = count * 2;
         var last = count - 1;
         // Equal adjacent x values give a zero width and divide by zero.
         var width = data[xOffset + 1] - data[xOffset];
         var slope = (data[yOffset + 1] - data[yOffset]) / width;
         for (i = 1; i < last; ++i)
         {
            var previousWidth = width;
            width = data[xOffset + i + 1] - data[xOffset + i];
            var previousSlope = slope;
            slope = (data[yOffset + i + 1] - data[yOffset + i]) / width;
            // For interior point i, work[i] is the weight of the following interval and the weight
            // slot holds the preceding one. The right-hand side is 6 times the slope change over
            // the combined width. For example, x = 0,1,3 with slopes 2 then 0 give 0.67, 0.33 and
            // -4.
            work[i] = width / (width + previousWidth);
            work[weightOffset + i] = 1 - work[i];
            work[rhsOffset + i] = 6 * (slope - previousSlope) / (previousWidth + width);
         }
         for (i = 1; i < last; ++i)
         {
            // Forward elimination of the tridiagonal system. work[0] and its right-hand side stay
            // 0 from the clearing above.
            var pivot = 1 / (work[weightOffset + i] * work[i - 1] + 2);
            work[i] = work[i] * -pivot;
            work[rhsOffset + i] = (work[rhsOffset + i] - work[weightOffset + i] * work[rhsOffset + i - 1]) * pivot;
         }
         // Back substitution, with the last second derivative fixed at 0 as a natural end.
         data[last] = 0;
         work[last - 1] = work[rhsOffset + last - 1];
         data[last - 1] = work[last - 1];
         for (i = last - 2; i >= 0; --i)
         {
            work[i] = work[i] * work[i + 1] + work[rhsOffset + i];
            data[i] = work[i];
         }
      }
      lastSegment = -1;
   }
   public void Initialize(int pointCount, double[] xs, double[] ys)
   {
      if (pointCount > 2)
      {
         Allocate(pointCount);
         int i;
         for (i = 0; i < pointCount; ++i)
         {
            AddPoint(xs[i], ys[i]);
         }
         ComputeSecondDerivatives();
      }
      else
      {
         count = 0;
      }
      lastSegment = -1;
   }
   /// <summary>
   /// given a single double value, return a segment who's end points 
   /// include the double value. 
   /// </summary>
   void FindSegment(int pointCount, int offset, double x, out int segment)
   {
      // Binary search for the segment whose x interval contains x. It assumes x values ascend and
      // x lies within the end points.
      var high = pointCount - 1;
      segment = 0;
      while (high - segment > 1)
      {
         var middle = segment + high >> 1;
         if (x < data[offset + middle])
            high = middle;
         else
            segment = middle;
      }
   }
   /// <summary>
   /// solve for the point given the knots and second derivatives
   /// of the segment's two end points
   /// </summary>
   double EvaluateSegment(double x, int segment)
   {
      var next = segment + 1;
      // width and toEnd are negated relative to the usual form; the signs cancel in the divisions.
      var width = data[xOffset + segment] - data[xOffset + next];
      var toStart = data[xOffset + segment] - x;
      var toEnd = x - data[xOffset + next];
      var factor = width * width / 6;
      return (data[next] * toStart * toStart * toStart + data[segment] * toEnd * toEnd * toEnd) / 6 / width + ((data[yOffset + next] - data[next] * factor) * toStart + (data[yOffset + segment] - data[segment] * factor) * toEnd) / width;
   }
   /// <summary>
   /// this routine handles the case for points to the left
   /// </summary>
   double ExtrapolateLeft(double x)
   {
      var width = data[xOffset + 1] - data[xOffset];
      // The line has the left end's slope: chord slope minus width*M1/6, since M0 is 0.
      return (-width * data[1] / 6 + (data[yOffset + 1] - data[yOffset]) / width) * (x - data[xOffset]) + data[yOffset];
   }
   /// <summary>
   /// this routine handles the case for a point to the right
   /// </summary>
   double ExtrapolateRight(double x)
   {
      var width = data[xOffset + count - 1] - data[xOffset + count - 2];
      // The right end's slope is the chord slope plus width*M(n-2)/6, since M(n-1) is 0.
      return (width * data[count - 2] / 6 + (data[yOffset + count - 1] - data[yOffset + count - 2]) / width) * (x - data[xOffset + count - 1]) + data[yOffset + count - 1];
   }
   /// <summary>
   /// this routine returns a vertical coordinate (y) given a horzontal coordinate (x)
   /// points beyond the end points are extended along the end tangents, and a binary
   /// search finds the segment containing the point.
   /// </summary>
   public double Evaluate(double x)
   {
      if (2 < count)
      {
         if (x < data[xOffset])
         {
            return ExtrapolateLeft(x);
         }
         // x equal to the last knot also takes this branch, so the search never returns the final
         // index.
         if (x >= data[xOffset + count - 1])
         {
            return ExtrapolateRight(x);
         }
         else
         {
            int segment;
            FindSegment(count, xOffset, x, out segment);
            return EvaluateSegment(x, segment);
         }
      }
      // Returns 0 whenever there are two or fewer points.
      return 0;
   }
   /// <summary>
   /// this routine returns a vertical coordinate (y) given a horzontal coordinate (x)
   /// points beyond the end points are extended along the end tangents.
   /// This routine keeps track of the last segment called
   /// </summary>
   public double EvaluateCached(double x)
   {
      if (2 < count)
      {
         if (x < data[xOffset])
         {
            return ExtrapolateLeft(x);
         }
         if (x >= data[xOffset + count - 1])
         {
            return ExtrapolateRight(x);
         }
         // lastSegment is reset to -1 whenever points or derivatives change, forcing a fresh
         // search.
         if (lastSegment < 0)
         {
            FindSegment(count, xOffset, x, out lastSegment);
         }
         else
         {
            // Checking the cached segment and then its neighbours makes nearly sorted sweeps
            // cheap. Other jumps fall back to the binary search.
            if (x < data[xOffset + lastSegment] || x > data[xOffset + lastSegment + 1])
            {
               // Outside the last segment. Try its neighbours before searching
               if (lastSegment < count - 2 && x >= data[xOffset + lastSegment + 1] && x <= data[xOffset + lastSegment + 2])
                  ++lastSegment;
               else if (lastSegment > 0 && x >= data[xOffset + lastSegment - 1] && x <= data[xOffset + lastSegment])
                  --lastSegment;
               else
                  FindSegment(count, xOffset, x, out lastSegment);
            }
         }
         return EvaluateSegment(x, lastSegment);
      }
      return 0;
   }
}
