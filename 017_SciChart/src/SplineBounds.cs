/// <summary>
/// These routines compute rough extents for lines and splines. They should
/// be accurate for most purposes. To get exact answers, it would be necessary
/// to compute zeros of a cubic equation, and then plug the zeros into the
/// parameterization of the curve.
/// </summary>
static class SplineBounds
{
   /// <summary>
   /// Reads points from each start index in indices[start] through indices[start + count - 1],
   /// stopping each run when ReadNext returns a none kind, and folds only standard-kind points into
   /// a single box shared across all runs; with count zero or no standard points it returns false.
   /// </summary>
   public static bool ComputeIndexedBounds(PathEditor editor, int[] indices, int start, int count, out double minX, out double minY, out double maxX, out double maxY)
   {
      var x = (double)0;
      var y = (double)0;
      var found = false;
      // An inverted box (min 1, max 0) is used as a sentinel, so the final test fails unless a
      // point was read.
      minX = minY = 1;
      maxX = maxY = 0;
      for (int index = 0; index < count; ++index)
      {
         editor.SetCursor(indices[start + index]);
         {
            var kind = default(Iteration.ElementKind);
            while (!Iteration.IsNone(kind = editor.ReadNext(out x, out y)))
            {
               if (Iteration.IsStandardKind(kind))
               {
                  // The first standard point seeds all four extents, so the sentinel never mixes
                  // into a real box.
                  if (!found)
                  {
                     minX = x;
                     minY = y;
                     maxX = x;
                     maxY = y;
                     found = true;
                  }
                  if (x < minX)
                     minX = x;
                  if (y < minY)
                     minY = y;
                  if (x > maxX)
                     maxX = x;
                  if (y > maxY)
                     maxY = y;
               }
            }
         }
      }
      // Once any point is found, min is at most max on both axes, so this is true exactly when
      // found was set.
      if (minX <= maxX && minY <= maxY)
         return true;
      return false;
   }
   public static bool ComputeIndexedBoundsInto(PathEditor editor, int[] indices, int start, int count, out Bounds bounds)
   {
      // The out arguments write straight into the caller's struct fields.
      return ComputeIndexedBounds(editor, indices, start, count, out bounds.MinX, out bounds.MinY, out bounds.MaxX, out bounds.MaxY);
   }
   /// <summary>
   /// The bounds fields are overwritten even when the result is false, leaving the sentinel values
   /// 1, 1, 0, 0.
   /// </summary>
   public static bool ComputeSampledBoundsInto(Canvas2 canvas, int index, ref Bounds bounds)
   {
      double minX, minY, maxX, maxY;
      var result = ComputeSampledBounds(canvas, index, out minX, out minY, out maxX, out maxY);
      bounds.MinX = minX;
      bounds.MinY = minY;
      bounds.MaxX = maxX;
      bounds.MaxY = maxY;
      return result;
   }
   /// <summary>
   /// Same scan as the indexed version, but for one start index on the canvas.
   /// </summary>
   public static bool ComputeSampledBounds(Canvas2 canvas, int index, out double minX, out double minY, out double maxX, out double maxY)
   {
      var x = (double)0;
      var y = (double)0;
      var found = false;
      minX = minY = 1;
      maxX = maxY = 0;
      canvas.SetCursor(index);
      {
         var kind = default(Iteration.ElementKind);
         while (!Iteration.IsNone(kind = canvas.ReadNext(out x, out y)))
         {
            if (Iteration.IsStandardKind(kind))
            {
               if (!found)
               {
                  minX = x;
                  maxX = x;
                  minY = y;
                  maxY = y;
                  found = true;
               }
               if (x < minX)
                  minX = x;
               if (y < minY)
                  minY = y;
               if (x > maxX)
                  maxX = x;
               if (y > maxY)
                  maxY = y;
            }
         }
      }
      if (minX <= maxX && minY <= maxY)
         return true;
      return false;
   }
}
