/*
 * Queues filled, outlined ellipses, or single points when tiny, as one position-only vertex per
 * centre. DrawEllipses packs pen colour, fill colour, half-thickness and radii into shader
 * constants and flushes with End and Begin when the buffer is full. It merges each centre into the
 * last primitive when pen, technique, size and fill match, so a run of equal ellipses becomes one
 * point-list draw. DrawEllipse is the single-centre form.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using SharpDX;
using SharpDX.D3DCompiler;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;

using SciChart.Data;
using SciChart.Drawing.Common;
using SciChart.Drawing.DirectX.Engine2D.Data;
using SciChart.Drawing.DirectX.Engine2D.Drawables;
using SciChart.Drawing.DirectX.Rendering;
using SciChart.Drawing.Internal;
using SciChart.Drawing.Utility;
using DxPoint = SharpDX.Vector2;

namespace SciChart.Drawing.DirectX.Context.D3D11.RenderBuffers
{
    internal class Direct3D11EllipsesRenderBuffer : Direct3D11RenderContextBuffer
    {
        public Direct3D11EllipsesRenderBuffer(int iMemoryREquired, Device device, Effect effect)
            : base(iMemoryREquired, device, effect)
        {
        }

        public override void Initialize()
        {
            // The layout is checked against the input signature of technique 14, pass 0; each
            // vertex is just an 8-byte position, matching GetVertexByteSize.
            var shaderBytecode = _effect.GetTechniqueByIndex(14).GetPassByIndex(0).Description.Signature;

            _inputLayout = new InputLayout(
                _device,
                shaderBytecode,
                new[] { new InputElement("POSITION", 0, SharpDX.DXGI.Format.R32G32_Float, 0, 0), });
        }

        public override int GetVertexByteSize()
        {
            return Vector2.SizeInBytes;
        }

        public void DrawEllipses(float width, float height, IEnumerable<Point> centres, IBrush2D brush, IPen2D pen)
        {
            // The pen must be a Pen2D and the brush a DxSolidColorBrush2D, since their colours are
            // read directly; anything else throws ArgumentException.
            var dxPen = pen as Pen2D;
            if (dxPen == null)
                throw new ArgumentException();

            var dxBrush = brush as DxSolidColorBrush2D;
            if (!(brush is DxSolidColorBrush2D))
                throw new ArgumentException();

            if (_vertexBufferStream == null)
                throw new InvalidOperationException();

            var penColor = dxPen.GetColor();
            var brushColor = dxBrush.GetColor();

            // Width and height are halved into radii. Example: a 10 by 6 ellipse with a 2-pixel
            // antialiased pen gives radii 5 and 3, HalfOfThickness 1 and SmoothBorderThickness 1.
            var otherConst = new DrawingConstantsForShaders
                                {
                                    ViewportHeight = ViewportSize.Height,
                                    ViewportWidth = ViewportSize.Width,
                                    SpriteOrPrimitiveWidth = width * 0.5f,
                                    SpriteOrPrimitiveHeight = height * 0.5f,
                                    Color = penColor,
                                    HalfOfThickness = pen.StrokeThickness / 2f,
                                    FillColor = brushColor,
                                    SmoothBorderThickness = pen.Antialiased ? 1 : 0
                                };

            var technique = RenderingTechniqueIndex2D.Render_Ellipses;
            // Both dimensions at or below one pixel switch to the points technique: 1 by 0.5 draws
            // as a point, while 2 by 0.5 stays an ellipse.
            if (width <= 1f && height <= 1f)
            {
                technique = RenderingTechniqueIndex2D.Render_Points;
            }

            // This is read before the loop and read again after a mid-loop End/Begin, so new
            // primitives start at the index of the current buffer.
            var currentFirstVertex = _currentVertexIndex;

            foreach (var point in centres)
            {
                // When no slot is left, flush and re-read the start index so the next new
                // primitive points into the fresh buffer.
                if (VertexCountRemainingInBuffer < 1)
                {
                    End();
                    Begin();
                    currentFirstVertex = _currentVertexIndex;
                }

                AddVertex(point);

                // Matching on pen reference, technique, radii and fill lets the last primitive
                // grow by one vertex instead of a new primitive being added for every centre.
                var prevPrimitive = GetPreviousPrimitive();
                if (prevPrimitive != null && prevPrimitive.Pen == pen
                    && prevPrimitive.RenderingTechniqueIndex == technique
                    && prevPrimitive.DrawingConstantsForShaders.SpriteOrPrimitiveWidth == otherConst.SpriteOrPrimitiveWidth
                    && prevPrimitive.DrawingConstantsForShaders.SpriteOrPrimitiveHeight == otherConst.SpriteOrPrimitiveHeight
                    && prevPrimitive.DrawingConstantsForShaders.FillColor == brushColor)
                {
                    prevPrimitive.VertexCount++;
                }
                else
                {
                    var primitive = new PrimitiveInfo
                    {
                        RenderingTechniqueIndex = technique,
                        PrimitiveType = PrimitiveTopology.PointList,
                        StartVertex = currentFirstVertex,
                        VertexCount = 1,
                        DrawingConstantsForShaders = otherConst,
                        Pen = pen,
                    };

                    _primitives.Add(primitive);
                }
            }
        }

        /// <summary>
        /// Draws a single ellipse at the given center
        /// </summary>
        public void DrawEllipse(double width, double height, Point center, IBrush2D brush, IPen2D pen)
        {
            // Sizes are narrowed to float and the centre is wrapped in a one-element array.
            DrawEllipses((float)width, (float)height, new[] { center }, brush, pen);
        }
    }
}
