/*
 * Builds 2D triangle-list geometry for brush fills and textured rectangles and queues a draw call
 * for each shape or batch. Each method makes room in the vertex batch first, flushing and
 * remapping the buffer when it is nearly full. It then notes the write index as the draw call's
 * vertex offset, writes positions as float pairs, and appends a DrawCall with a shader slot,
 * SeriesRenderParams constants and optional textures. The brush methods accept only ColorBrush or
 * TextureBrush. A colour goes into Ambient, while a texture brush gets a texture from
 * CreateTexture on every call. The polyline and segment streams split long input across several
 * draw calls and carry the last item over each flush, so the geometry stays continuous.
 */
using SciChart.Drawing.Common;
using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Color = SharpDX.Color;
using Rect = System.Windows.Rect;
using Vector4 = SharpDX.Vector4;
namespace SciChart.Drawing.DirectX;

/// <summary>
/// Adds shape writers to VertexBatch, sharing its vertex stream, its write index and its
/// RenderItems list, which later flushes consume.
/// </summary>
internal class BrushGeometryWriter : VertexBatch
{
    /// <summary>
    /// Passed as the level argument to every TextureBrush.CreateTexture call in this class.
    /// </summary>
    private readonly int textureLevel;

    public BrushGeometryWriter(int capacity, Device device, global::SharpDX.Direct3D11.Effect effect)
        : base(capacity, device, effect)
    {
    }

    /// <summary>
    /// Queues one rectangle drawn with shader Slot13, sampling texture as the fill and
    /// paletteTexture as the stroke. The level, range and offset values go to the shader in
    /// Highlight, and outlineStart and outlineEnd go in Outline.
    /// </summary>
    public void AddImageQuad(ITexture2D texture, ITexture2D paletteTexture, Rect bounds, int packedColor, int flags, float level, float range, float offset, float outlineStart, float outlineEnd)
    {
        float left = (float)bounds.Left;
        float right = (float)bounds.Right;
        float top = (float)bounds.Top;
        float bottom = (float)bounds.Bottom;
        // A quad needs six vertices, and the test uses <=, so the batch also flushes when exactly
        // six slots remain.
        if (RemainingCapacity <= 6)
        {
            Flush();
            MapVertexBuffer();
        }

        // Read after any flush, so the offset points into the buffer that will hold these six
        // vertices.
        int startVertexLocation = VertexWriteIndex;
        SeriesRenderParams input = default(SeriesRenderParams);
        // Range is stored as its reciprocal, so a range of 4 gives 0.25, and a range of zero gives
        // float infinity.
        input.Highlight = new Vector4(level, 1f / range, offset, 0f);
        Color color = new Color(packedColor);
        // The packed int's channels are written as B, G, R. The brush methods below write R, G, B,
        // and alpha here is only clamped to 1.
        input.Ambient = new Vector4(color.B / 255f, color.G / 255f, color.R / 255f, Math.Min(color.A / 255f, 1f));
        input.Outline = new Vector4(outlineStart, outlineEnd, 0f, 0f);
        input.X = left;
        // Height is stored as Top minus Bottom, so a normal WPF rect with Top 10 and Bottom 50
        // gives -40; the quad's origin is the bottom-left corner (X, Y).
        input.Height = top - bottom;
        input.Width = right - left;
        input.Y = bottom;
        // Width and height are followed by their reciprocals, so a 256×1 palette gives (256, 1,
        // 1/256, 1). A null palette fails here.
        input.TextureSize = new Vector4(paletteTexture.Width, paletteTexture.Height, 1f / paletteTexture.Width, 1f / paletteTexture.Height);
        input.ViewportWidth = (float)ViewSize.Width;
        input.ViewportHeight = (float)ViewSize.Height;
        input.Scalar0 = (float)Math.PI;
        // Two triangles share the left-top and right-bottom corners: (L,B),(R,B),(L,T) and then
        // (L,T),(R,B),(R,T).
        WriteFloatPair(left, bottom);
        WriteFloatPair(right, bottom);
        WriteFloatPair(left, top);
        WriteFloatPair(left, top);
        WriteFloatPair(right, bottom);
        WriteFloatPair(right, top);
        // A null texture leaves FillTexture unset. Any non-null texture, and the palette, must be
        // a DirectXTexture or the casts throw.
        ShaderResourceView pse = ((texture == null) ? null : ((DirectXTexture)texture).GetShaderView());
        RenderItems.Add(new DrawCall
        {
            technique = ShaderSlot.Slot13,
            topology = PrimitiveTopology.TriangleList,
            vertexOffset = startVertexLocation,
            vertexCount = 6,
            constants = input,
            FillTexture = pse,
            StrokeTexture = ((DirectXTexture)paletteTexture).GetShaderView()
        });
    }

    /// <summary>
    /// Draws the texture over bounds with no colour constants, using Slot11 when useAlternateShader
    /// is set and Slot10 otherwise.
    /// </summary>
    public void AddTextureRect(ITexture2D texture, Rect bounds, bool useAlternateShader)
    {
        // A null texture also fails this check, because 'as' yields null, so both cases throw
        // ArgumentException.
        DirectXTexture directXTexture = texture as DirectXTexture;
        if (directXTexture == null)
        {
            throw new ArgumentException();
        }

        float left = (float)bounds.Left;
        float right = (float)bounds.Right;
        float top = (float)bounds.Top;
        float bottom = (float)bounds.Bottom;
        if (RemainingCapacity <= 6)
        {
            Flush();
            MapVertexBuffer();
        }

        int startVertexLocation = VertexWriteIndex;
        SeriesRenderParams input = default(SeriesRenderParams);
        input.Y = bottom;
        input.X = left;
        input.Height = top - bottom;
        input.Width = right - left;
        input.ViewportHeight = (float)ViewSize.Height;
        input.ViewportWidth = (float)ViewSize.Width;
        input.Scalar0 = (float)Math.PI;
        WriteFloatPair(left, bottom);
        WriteFloatPair(right, bottom);
        WriteFloatPair(left, top);
        WriteFloatPair(left, top);
        WriteFloatPair(right, bottom);
        WriteFloatPair(right, top);
        // Same corner order as AddImageQuad: two triangles covering bounds.
        RenderItems.Add(new DrawCall
        {
            technique = ((!useAlternateShader) ? ShaderSlot.Slot10 : ShaderSlot.Slot11),
            topology = PrimitiveTopology.TriangleList,
            vertexOffset = startVertexLocation,
            vertexCount = 6,
            constants = input,
            FillTexture = ((DirectXTexture)texture).GetShaderView()
        });
    }

    /// <summary>
    /// Fills the axis-aligned box spanned by start and end, not a thin stroke between them. A null
    /// brush fails the type check and throws ArgumentException.
    /// </summary>
    public void AddBrushLine(IBrush2D brush, System.Windows.Point start, System.Windows.Point end, double angle)
    {
        if (!(brush is ColorBrush) && !(brush is TextureBrush))
        {
            throw new System.ArgumentException();
        }

        // The points are sorted into min and max, so the direction of the line does not matter
        // except in the angle-zero swap below.
        float left = (float)Math.Min(start.X, end.X);
        float right = (float)Math.Max(start.X, end.X);
        float top = (float)Math.Min(start.Y, end.Y);
        float bottom = (float)Math.Max(start.Y, end.Y);
        // With angle exactly zero, left and right are swapped. For start.X 10 and end.X 30, left
        // becomes 30 and right 10, so per-primitive mapping gets a width of -20 and the texture is
        // mirrored horizontally.
        if (angle == 0.0)
        {
            float swap = left;
            left = right;
            right = swap;
        }

        if (RemainingCapacity <= 6)
        {
            Flush();
            MapVertexBuffer();
        }

        int startVertexLocation = VertexWriteIndex;
        SeriesRenderParams input = default(SeriesRenderParams);
        input.ViewportHeight = (float)ViewSize.Height;
        input.ViewportWidth = (float)ViewSize.Width;
        if (brush is ColorBrush)
        {
            System.Windows.Media.Color color = ((ColorBrush)brush).Color;
            // Opacity caps alpha: colour alpha 255 with Opacity 0.5 gives min(1, 0.5) = 0.5.
            input.Ambient = new Vector4(color.R / 255f, color.G / 255f, color.B / 255f, Math.Min(color.A / 255f, (float)((ColorBrush)brush).Opacity));
        }

        // Only per-primitive texture mapping gets the box and angle in the constants. Other
        // texture brushes keep zeros there.
        if (brush is TextureBrush && ((TextureBrush)brush).TextureMapping == TextureMappingMode.PerPrimitive)
        {
            input.X = left;
            input.Y = top;
            input.Width = right - left;
            input.Height = bottom - top;
            input.Scalar0 = (float)angle;
        }

        // The row order is flipped from the image quads, with top vertices written first, because
        // top here is the smaller Y.
        WriteFloatPair(left, top);
        WriteFloatPair(right, top);
        WriteFloatPair(left, bottom);
        WriteFloatPair(left, bottom);
        WriteFloatPair(right, top);
        WriteFloatPair(right, bottom);
        // ColorBrush uses Slot8. A TextureBrush uses Slot12 when its TextureMapping is any
        // non-zero enum value, and Slot9 otherwise.
        RenderItems.Add(new DrawCall
        {
            technique = ((brush is ColorBrush) ? ShaderSlot.Slot8 : (((TextureBrush)brush).TextureMapping != 0) ? ShaderSlot.Slot12 : ShaderSlot.Slot9),
            topology = PrimitiveTopology.TriangleList,
            vertexOffset = startVertexLocation,
            vertexCount = 6,
            constants = input,
            FillTexture = ((!(brush is TextureBrush)) ? null : ((TextureBrush)brush).CreateTexture(ViewSize, textureLevel, 0.0))
        });
    }

    /// <summary>
    /// Triangulates the outline given by points with even-odd filling and draws the triangles as
    /// one call. Points are enumerated once into a list.
    /// </summary>
    public void AddBrushPolyline(IBrush2D brush, IEnumerable<System.Windows.Point> points, double textureOffset = 0)
    {
        if (!(brush is ColorBrush) && !(brush is TextureBrush))
        {
            throw new System.ArgumentException();
        }

        // The vertex stream must already be mapped. Without it this method throws before touching
        // the points.
        if (VertexStream == null)
        {
            throw new InvalidOperationException();
        }

        SeriesRenderParams input = default(SeriesRenderParams);
        input.ViewportWidth = (float)ViewSize.Width;
        input.ViewportHeight = (float)ViewSize.Height;
        input.Scalar0 = (float)Math.PI;
        if (brush is ColorBrush)
        {
            System.Windows.Media.Color color = ((ColorBrush)brush).Color;
            input.Ambient = new Vector4(color.R / 255f, color.G / 255f, color.B / 255f, Math.Min(color.A / 255f, (float)((ColorBrush)brush).Opacity));
        }

        List<System.Windows.Point> pointList = points.ToList();
        // Three or more points are needed, as fewer form no triangle.
        if (pointList.Count < 3)
        {
            return;
        }

        // Z is zero for every vertex, so the triangulator works on the flat XY polygon.
        PointBuffer pointBuffer = new PointBuffer();
        PointVertex[] vertices = new PointVertex[pointList.Count];
        for (int i = 0; i < pointList.Count; i++)
        {
            vertices[i].Position = default(VertexData);
            vertices[i].Position.X = (float)pointList[i].X;
            vertices[i].Position.Y = (float)pointList[i].Y;
            vertices[i].Position.Z = 0f;
        }

        pointBuffer.SetVertices(vertices);
        // The trailing 3 and TriangleCount×3 give three indices per triangle.
        pointBuffer.Triangulate(PrimitiveKind.Triangles, FillMode.EvenOdd, 3);
        int indexCount = pointBuffer.TriangleCount * 3;
        // Flushes only when the whole triangulation does not fit in what is left. The fill is
        // always written as one contiguous run.
        if (indexCount > RemainingCapacity)
        {
            Flush();
            MapVertexBuffer();
        }

        int startVertexLocation = VertexWriteIndex;
        // Indices are expanded into repeated positions, because the batch draws non-indexed
        // triangle lists. A shared vertex is written once per triangle that uses it.
        for (int j = 0; j < indexCount; j++)
        {
            int index = pointBuffer.Indices[j];
            WriteFloatPair(pointBuffer.Vertices[index].Position.X, pointBuffer.Vertices[index].Position.Y);
        }

        // Unlike AddBrushLine, every TextureBrush here uses Slot9, and textureOffset is passed as
        // CreateTexture's third argument.
        RenderItems.Add(new DrawCall
        {
            technique = ((brush is ColorBrush) ? ShaderSlot.Slot8 : ShaderSlot.Slot9),
            topology = PrimitiveTopology.TriangleList,
            vertexOffset = startVertexLocation,
            vertexCount = indexCount,
            constants = input,
            FillTexture = ((!(brush is TextureBrush)) ? null : ((TextureBrush)brush).CreateTexture(ViewSize, textureLevel, textureOffset))
        });
    }

    /// <summary>
    /// Fills the area between the polyline and the horizontal line Y = baseline, using two
    /// triangles per segment. X values must not decrease from one point to the next, and equal X
    /// values are allowed.
    /// </summary>
    public void AddClippedBrushPolyline(IBrush2D brush, IEnumerable<System.Windows.Point> points, double baseline, double secondaryValue, bool option)
    {
        if (!(brush is ColorBrush) && !(brush is TextureBrush))
        {
            throw new System.ArgumentException();
        }

        if (VertexStream == null)
        {
            throw new InvalidOperationException();
        }

        SeriesRenderParams input = new SeriesRenderParams
        {
            ViewportHeight = (float)ViewSize.Height,
            ViewportWidth = (float)ViewSize.Width
        };
        if (brush is ColorBrush)
        {
            System.Windows.Media.Color color = ((ColorBrush)brush).Color;
            input.Ambient = new Vector4(color.R / 255f, color.G / 255f, color.B / 255f, Math.Min(color.A / 255f, (float)((ColorBrush)brush).Opacity));
        }

        // The enumerator and previous live outside the outer loop, so a flush resumes at the same
        // point and the fill stays joined across draw calls.
        IEnumerator<System.Windows.Point> enumerator = points.GetEnumerator();
        System.Windows.Point? previous = default(System.Windows.Point?);
        bool needsFlush;
        // When set, the inner loop handles enumerator.Current again without advancing, so the
        // point that hit the capacity limit is not skipped.
        bool resume = false;
        do
        {
            needsFlush = false;
            int startVertexLocation = VertexWriteIndex;
            int count = 0;
            // The first point only sets previous, so N points give N−1 segments and 6(N−1)
            // vertices. Fewer than two points produce no draw call.
            while (resume || enumerator.MoveNext())
            {
                resume = false;
                System.Windows.Point current = enumerator.Current;
                if (previous.HasValue)
                {
                    // Breaks out before writing, so the pending segment is written in the next
                    // batch after the flush.
                    if (RemainingCapacity <= 6)
                    {
                        needsFlush = true;
                        resume = true;
                        break;
                    }

                    // Checked only between consecutive points. A single point or an empty input
                    // never throws.
                    if (current.X < previous.Value.X)
                    {
                        throw new System.ArgumentException(StringResources.GetString(34317));
                    }

                    // Both ends are below baseline in Y, which gives a trapezoid of two triangles
                    // between the segment and the baseline.
                    if (current.Y < baseline && previous.Value.Y < baseline)
                    {
                        WritePoint(previous.Value);
                        WritePoint(current);
                        WriteFloatPair((float)current.X, (float)baseline);
                        WriteFloatPair((float)previous.Value.X, (float)previous.Value.Y);
                        WriteFloatPair((float)current.X, (float)baseline);
                        WriteFloatPair((float)previous.Value.X, (float)baseline);
                    }
                    else if (current.Y >= baseline && previous.Value.Y < baseline)
                    {
                        // The crossing X comes from linear interpolation. For previous (0,0),
                        // current (10,20) and baseline 5: 0 + 10×5/20 = 2.5. The two triangles
                        // meet at the crossing.
                        double crossX = previous.Value.X + (current.X - previous.Value.X) * (baseline - previous.Value.Y) / (current.Y - previous.Value.Y);
                        WritePoint(previous.Value);
                        WriteDoublePair(crossX, baseline);
                        WriteDoublePair(previous.Value.X, baseline);
                        WriteDoublePair(crossX, baseline);
                        WriteDoublePair(current.X, baseline);
                        WriteDoublePair(current.X, current.Y);
                    }
                    else if (current.Y >= baseline && previous.Value.Y >= baseline)
                    {
                        // Both ends are at or above baseline, which gives the mirror trapezoid.
                        // Points lying exactly on baseline fall into this case.
                        WriteDoublePair(previous.Value.X, baseline);
                        WritePoint(current);
                        WritePoint(previous.Value);
                        WriteDoublePair(previous.Value.X, baseline);
                        WriteDoublePair(current.X, baseline);
                        WritePoint(current);
                    }
                    else
                    {
                        // This is the opposite crossing. For previous (0,20), current (10,0) and
                        // baseline 5: 0 + 10×15/20 = 7.5.
                        double crossX = previous.Value.X + (current.X - previous.Value.X) * (previous.Value.Y - baseline) / (previous.Value.Y - current.Y);
                        WriteDoublePair(previous.Value.X, baseline);
                        WriteDoublePair(crossX, baseline);
                        WritePoint(previous.Value);
                        WriteDoublePair(crossX, baseline);
                        WritePoint(current);
                        WriteDoublePair(current.X, baseline);
                    }

                    // Each segment always adds six vertices, whichever of the four cases applied.
                    count += 6;
                }

                previous = current;
            }

            // A batch with no complete segment adds no draw call, for example when the flush came
            // right after the first point.
            if (count != 0)
            {
                RenderItems.Add(new DrawCall
                {
                    technique = ((!(brush is ColorBrush)) ? ShaderSlot.Slot9 : ShaderSlot.Slot8),
                    topology = PrimitiveTopology.TriangleList,
                    vertexOffset = startVertexLocation,
                    vertexCount = count,
                    constants = input,
                    FillTexture = ((!(brush is TextureBrush)) ? null : ((TextureBrush)brush).CreateTexture(ViewSize, textureLevel, 0.0))
                });
            }

            // The constants and brush texture are reused for every batch. A new texture is created
            // for each batch's draw call.
            if (needsFlush)
            {
                Flush();
                MapVertexBuffer();
            }
        }
        while (needsFlush);
    }

    /// <summary>
    /// Draws a ribbon joining each pair of consecutive segments. Each tuple is treated as a
    /// cross-section, and the quad between two of them becomes two triangles. The angle is passed
    /// as CreateTexture's third argument.
    /// </summary>
    public void AddBrushSegments(IBrush2D brush, IEnumerable<Tuple<System.Windows.Point, System.Windows.Point>> segments, double angle = 0, bool flag = false)
    {
        if (!(brush is ColorBrush) && !(brush is TextureBrush))
        {
            throw new System.ArgumentException();
        }

        if (VertexStream == null)
        {
            throw new InvalidOperationException();
        }

        SeriesRenderParams input = default(SeriesRenderParams);
        input.ViewportHeight = (float)ViewSize.Height;
        input.ViewportWidth = (float)ViewSize.Width;
        if (brush is ColorBrush)
        {
            System.Windows.Media.Color color = ((ColorBrush)brush).Color;
            input.Ambient = new Vector4(color.R / 255f, color.G / 255f, color.B / 255f, Math.Min(color.A / 255f, (float)((ColorBrush)brush).Opacity));
        }

        // Uses the same resume scheme as AddClippedBrushPolyline. N segments give N−1 quads, and
        // fewer than two segments draw nothing.
        IEnumerator<Tuple<System.Windows.Point, System.Windows.Point>> enumerator = segments.GetEnumerator();
        Tuple<System.Windows.Point, System.Windows.Point> previous = null;
        bool bufferFull;
        bool resume = false;
        do
        {
            bufferFull = false;
            int startVertexLocation = VertexWriteIndex;
            int count = 0;
            while (resume || enumerator.MoveNext())
            {
                resume = false;
                Tuple<System.Windows.Point, System.Windows.Point> current = enumerator.Current;
                if (previous != null)
                {
                    // Any quad that does not fit is deferred whole to the next batch. Previous is
                    // kept, so the ribbon stays joined across the flush.
                    if (RemainingCapacity <= 6)
                    {
                        bufferFull = true;
                        resume = true;
                        break;
                    }

                    // The first triangle is previous.Item1, previous.Item2, current.Item1, and the
                    // second is current.Item1, current.Item2, previous.Item2. Together they cover
                    // the quad when the tuples' endpoints are in matching order.
                    WriteDoublePair(previous.Item1.X, previous.Item1.Y);
                    WriteDoublePair(previous.Item2.X, previous.Item2.Y);
                    WriteDoublePair(current.Item1.X, current.Item1.Y);
                    WriteDoublePair(current.Item1.X, current.Item1.Y);
                    WriteDoublePair(current.Item2.X, current.Item2.Y);
                    WriteDoublePair(previous.Item2.X, previous.Item2.Y);
                    count += 6;
                }

                previous = current;
            }

            // Each batch records its own start offset, so vertex offsets stay valid inside the
            // buffer that was just mapped.
            if (count != 0)
            {
                RenderItems.Add(new DrawCall
                {
                    technique = ((!(brush is ColorBrush)) ? ShaderSlot.Slot9 : ShaderSlot.Slot8),
                    topology = PrimitiveTopology.TriangleList,
                    vertexOffset = startVertexLocation,
                    vertexCount = count,
                    constants = input,
                    FillTexture = ((!(brush is TextureBrush)) ? null : ((TextureBrush)brush).CreateTexture(ViewSize, textureLevel, angle))
                });
            }

            // The flush happens after this batch's draw call is queued, so the queued call covers
            // the vertices already written.
            if (bufferFull)
            {
                Flush();
                MapVertexBuffer();
            }
        }
        while (bufferFull);
    }
}
