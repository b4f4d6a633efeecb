/*
 * Queues positioned points as point-list draw calls for stroke or fill shading, and merges
 * consecutive points into one call when the pen, shading slot, size and brush color match. The pen
 * color, half the stroke thickness, the brush color and an antialias flag travel in each call's
 * constants, and every vertex is a single 8-byte position.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SharpDX;
using SciChart.Drawing.Common;
using SciChart.Data;
using System.Windows;
using SharpDX.D3DCompiler;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using Device = SharpDX.Direct3D11.Device;
using Point = System.Windows.Point;

internal class LineStrokePass : VertexBatch
{
    public LineStrokePass(int id, Device device, Effect effect):base(id,device, effect) 
    {
    }

    public override void CreateInputLayout()
    {
        var signature = Effect.GetTechniqueByIndex(14).GetPassByIndex(0).Description.Signature;

        InputLayout = new InputLayout(Device, signature, new[]
        {
            new InputElement(StringResources.GetString(34501), 0, SharpDX.DXGI.Format.R32G32_Float, 0, 0)
        });
    }

    public override int VertexStride()
    {
        return Vector2.SizeInBytes;
    }

    public void AddStrokeBatches(float width, float height, IEnumerable<Point> points, IBrush2D brush, IPen2D pen)
    {
        SeriesRenderParams info = default;

        var strokePen = pen as StrokePen;

        if (strokePen == null)
        {
            throw new ArgumentException();
        }

        var colorBrush = brush as ColorBrush;

        if (colorBrush == null)
        {
            throw new ArgumentException();
        }

        // The type checks and the stream check run before the loop, so an empty point sequence
        // still throws on bad input but adds no draw call.
        if (VertexStream == null)
        {
            throw new InvalidOperationException();
        }

        var penColor = strokePen.GetColorVector();
        var brushColorCoords = colorBrush.GetColorVector();

        info.ViewportHeight = (float)ViewSize.Height;
        info.ViewportWidth = (float)ViewSize.Width;
        // Sizes are halved, so width 10, height 6 and stroke thickness 2 are stored as 5, 3 and 1.
        info.Width = width * 0.5f;
        info.Height = height * 0.5f;
        info.Ambient = penColor;
        info.Scalar0 = pen.StrokeThickness / 2F;
        info.Tint = brushColorCoords;
        info.Scalar1 = pen.Antialiased ? 1f : 0f;

        ShaderSlot slot = ShaderSlot.Stroke;

        // Fill is chosen only when both sizes are at most 1, so a 1 by 1 point uses Fill while a 2
        // by 1 point uses Stroke.
        if (width <= 1 && height <= 1)
        {
            slot = ShaderSlot.Fill;
        }

        // Each new draw call in this loop takes the offset of its own point.
        var startPos = VertexWriteIndex;

        foreach (var pt in points)
        {
            if (RemainingCapacity < 1)
            {
                Flush();
                MapVertexBuffer();
            }

            startPos = VertexWriteIndex;
            WritePoint(pt);

            var cmd = LastItem();

            // Extends the previous call when its pen, slot, halved sizes and brush color all match
            // this point's; otherwise a new one-vertex call starts at this point's offset.
            if (cmd is not null && cmd.Pen == pen && cmd.technique == slot
                && cmd.constants.Width == info.Width && cmd.constants.Height == info.Height)
            {
                if (cmd.constants.Tint == brushColorCoords)
                {
                    cmd.vertexCount++;

                    continue;
                }
            }

            var newcmd = new DrawCall()
            {
                technique = slot,
                topology = PrimitiveTopology.PointList,
                vertexOffset = startPos,
                vertexCount = 1,
                constants = info,
                Pen = pen
            };

            RenderItems.Add(newcmd);
        }
    }

    public void AddStrokePoint(double width, double height, Point point, IBrush2D brush, IPen2D pen)
    {
        // Casts the sizes to float and wraps the point in a one-element array.
        AddStrokeBatches((float)width, (float)height, new[] { point }, brush, pen);
    }
}
