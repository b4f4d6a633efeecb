/// <summary>
/// Turns columns of colored samples at one x position into point vertices and draw-call records for
/// a Direct3D 11 vertex batch. AddSegments picks one of two paths. The evenly spaced path gives
/// every point one shared height and may merge with the previous draw call. The per-gap path gives
/// each point its own call, sized to the gap before the next y value. Every adder flushes and
/// remaps the vertex buffer first when remaining capacity is below the color count, and every color
/// has its alpha scaled by the opacity.
/// </summary>
internal class LineSeriesRenderer : VertexBatch
{
   public LineSeriesRenderer(int vertexCapacity, SharpDX.Direct3D11.Device device, SharpDX.Direct3D11.Effect effect)
   : base(vertexCapacity, device, effect)
   {
   }

   public override void CreateInputLayout()
   {
      // The input signature comes from technique 16, pass 0, so the layout must match that pass's
      // vertex input.
      SharpDX.Direct3D11.EffectPassDescription passDescription = Effect.GetTechniqueByIndex(16).GetPassByIndex(0).Description;
      SharpDX.D3DCompiler.ShaderBytecode signature = passDescription.Signature;
      // Position is two floats at byte offset 0, and color is a 4-byte BGRA value at offset 8.
      InputLayout = new SharpDX.Direct3D11.InputLayout(Device, (byte[])signature, new SharpDX.Direct3D11.InputElement[]{new SharpDX.Direct3D11.InputElement(StringResources.GetString(34330), 0, SharpDX.DXGI.Format.R32G32_Float, 0, 0), new SharpDX.Direct3D11.InputElement(StringResources.GetString(34307), 0, SharpDX.DXGI.Format.B8G8R8A8_UNorm, 8, 0)});
   }

   public override int VertexStride()
   {
      // Vector2's 8 position bytes plus 4 packed color bytes give 12, matching the offsets in
      // CreateInputLayout.
      return SharpDX.Vector2.SizeInBytes + 4;
   }

   public void AddSegments(int x, int[] yCoords, System.Collections.Generic.IList<int> colors, double opacity, bool uniformStep, bool flag)
   {
      // When uniformStep is true, case 0 takes the evenly spaced path; when false, case 1 takes
      // the per-gap path.
      switch (uniformStep ? 0 : 1)
      {
         case 1: 
         {
            AddColoredLineBatch(x, yCoords, colors, opacity, flag);
            break;
         }
         case 0: 
         {
            AddLineStripBatch(x, yCoords, colors, opacity, flag);
            break;
         }
      }
   }

   public void AddLineStripBatch(int x, int[] yCoords, System.Collections.Generic.IList<int> colors, double opacity, bool flag)
   {
      // yCoords must be non-empty; only its first and last entries are used, and the color count
      // sets how many points are spread between them.
      int firstY = yCoords[0];
      int lastY = yCoords[yCoords.Length - 1];
      int count = colors.Count;
      // Example: firstY 0, lastY 100 and four colors give a step of 25, so points land at y 0, 25,
      // 50 and 75.
      float step = (float)(lastY - firstY) / (float)count;
      // The check runs before vertexOffset is read, so the offset refers to the buffer the points
      // are then written into.
      if (RemainingCapacity < count)
      {
         Flush();
         MapVertexBuffer();
      }

      float y = firstY;
      int vertexOffset = VertexWriteIndex;
      for (int i = 0; i < count; i++)
      {
         System.Windows.Point point = new System.Windows.Point((double)x, (double)y);
         int color = colors[i];
         color = ApplyOpacity(color, opacity);
         WritePointAndInt(point, color);
         y += step;
      }

      if (RenderItems.Count >= 1)
      {
         DrawCall last = RenderItems[RenderItems.Count - 1];
         // When the last record has the same float height as this step, count is added to its
         // vertexCount and no new record is made.
         if (last.constants.Height == (float)step)
         {
            last.vertexCount += count;
            return;
         }
      }

      SeriesRenderParams renderParams = new SeriesRenderParams();
      renderParams.ViewportHeight = (float)ViewSize.Height;
      renderParams.ViewportWidth = (float)ViewSize.Width;
      renderParams.Width = 1f;
      renderParams.Height = (float)step;
      // One PointList call covers all count points, passing width 1 and the step as height.
      RenderItems.Add(new DrawCall(){technique = ShaderSlot.Slot16, topology = SharpDX.Direct3D.PrimitiveTopology.PointList, vertexOffset = vertexOffset, vertexCount = count, constants = renderParams});
   }

   public void AddColoredLineBatch(int x, int[] yCoords, System.Collections.Generic.IList<int> colors, double opacity, bool flag)
   {
      int firstY = yCoords[0];
      int lastY = yCoords[yCoords.Length - 1];
      // A column whose first and last y are equal writes nothing.
      if (firstY == lastY)
      {
         return;
      }

      int count = colors.Count;
      if (RemainingCapacity < count)
      {
         Flush();
         MapVertexBuffer();
      }

      int vertexOffset = VertexWriteIndex;
      float y = firstY;
      for (int i = 0; i < count; i++)
      {
         // yCoords[i + 1] is read, so yCoords needs at least colors.Count + 1 entries. Example:
         // yCoords {10, 14, 20} with two colors gives a point at y 10 with height 4 and one at y
         // 14 with height 6.
         int step = yCoords[i + 1] - yCoords[i];
         SeriesRenderParams renderParams = new SeriesRenderParams();
         renderParams.ViewportHeight = (float)ViewSize.Height;
         renderParams.ViewportWidth = (float)ViewSize.Width;
         renderParams.Width = 1f;
         renderParams.Height = step;
         System.Windows.Point point = new System.Windows.Point((double)x, (double)y);
         // y accumulates the gaps from firstY, so it equals yCoords[i] at each point.
         y += step;
         int color = colors[i];
         color = ApplyOpacity(color, opacity);
         WritePointAndInt(point, color);
         // Heights differ per point, so each point is recorded as its own one-vertex call.
         RenderItems.Add(new DrawCall(){technique = ShaderSlot.Slot16, topology = SharpDX.Direct3D.PrimitiveTopology.PointList, vertexOffset = vertexOffset + i, vertexCount = 1, constants = renderParams});
      }
   }

   /// <summary>
   /// Works like AddLineStripBatch, but takes the column ends directly as startY and endY.
   /// </summary>
   public void AddScaledLineBatch(int x, int startY, int endY, System.Collections.Generic.IList<int> colors, double opacity, bool flag)
   {
      int count = colors.Count;
      float step = (float)(endY - startY) / (float)count;
      if (RemainingCapacity < count)
      {
         Flush();
         MapVertexBuffer();
      }

      float y = startY;
      int vertexOffset = VertexWriteIndex;
      for (int i = 0; i < count; i++)
      {
         System.Windows.Point point = new System.Windows.Point((double)x, (double)y);
         int color = colors[i];
         color = ApplyOpacity(color, opacity);
         WritePointAndInt(point, color);
         y += step;
      }

      if (RenderItems.Count >= 1)
      {
         DrawCall last = RenderItems[RenderItems.Count - 1];
         if (last.constants.Height == (float)step)
         {
            last.vertexCount += count;
            return;
         }
      }

      SeriesRenderParams renderParams = new SeriesRenderParams();
      renderParams.ViewportHeight = (float)ViewSize.Height;
      renderParams.ViewportWidth = (float)ViewSize.Width;
      renderParams.Width = 1f;
      renderParams.Height = (float)step;
      RenderItems.Add(new DrawCall(){technique = ShaderSlot.Slot16, topology = SharpDX.Direct3D.PrimitiveTopology.PointList, vertexOffset = vertexOffset, vertexCount = count, constants = renderParams});
   }

   private static int ApplyOpacity(int color, double opacity)
   {
      // Masking with a long constant keeps the extracted byte in 0 to 255 even when color is
      // negative as an int.
      int alpha = (int)((color & 0xFF000000L) >> 24);
      alpha = (int)(alpha * opacity);
      // The RGB bits are kept and the scaled alpha replaces the top byte. Example: 0x80FF0000 at
      // opacity 0.5 turns alpha 128 into 64, giving 0x40FF0000.
      color = color & 0xFFFFFF | alpha << 24;
      return color;
   }
}
