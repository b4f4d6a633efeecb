/*
 * Batches ellipse markers as one position-only vertex per centre. Each ellipse's size, colours,
 * stroke thickness and antialiasing travel in a PsConstants block on the operation. Consecutive
 * centres drawn with the same pen, effect type, size and fill colour are merged into one
 * point-list operation by raising its Count. A change in any of them starts a new operation. When
 * the vertex buffer runs out, the batch is committed and reset mid-loop.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using SciChart.Data;
using SciChart.Drawing.Common;

using SharpDX;
using SharpDX.D3DCompiler;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using SharpDX.DXGI;

using Device = SharpDX.Direct3D11.Device;
using Point = System.Windows.Point;
using PrimitiveTopology = SharpDX.Direct3D.PrimitiveTopology;

namespace SciChart.Drawing.DirectX.Context.D3D11
{
    /// <summary>
    /// Heavily rely on the Geometry shader, might not suitable to aggregate ellipses on high refresh rate context
    /// </summary>
    internal class EllipsesDrawingEffect : DrawingEffectBase
    {
        public EllipsesDrawingEffect(int poolSize, Device device, Effect uberEffect)
            : base(poolSize, device, uberEffect)
        {
        }

        /// <summary>
        /// Uses the signature of pass 0 of technique 14; the layout carries only an 8-byte
        /// position, matching GetVertexSize.
        /// </summary>
        public override void InitializeInputLayout()
        {
            var signature = UberEffect.GetTechniqueByIndex(14).GetPassByIndex(0).Description.Signature;
            InputLayout = new InputLayout(Device, signature, new[]
            {
                new InputElement("POSITION", 0, Format.R32G32_Float, 0, 0),
            });
        }


        public override int GetVertexSize()
        {
            // position
            return Vector2.SizeInBytes;
        }

        /// <summary>
        /// Throws ArgumentException unless the pen is a Pen and the brush a DisposableBrush2D, and
        /// InvalidOperationException when no Stream is open.
        /// </summary>
        public void AddEllipse(float width, float height, IEnumerable<Point> centres, IBrush2D fillBrush, IPen2D strokePen)
        {
            var pen = strokePen as Pen;
            if (pen == null)
                throw new ArgumentException();

            var brush = fillBrush as DisposableBrush2D;
            if (!(fillBrush is DisposableBrush2D))
            {
                throw new ArgumentException();
            }

            if (Stream == null)
            {
                throw new InvalidOperationException();
            }

            var strokeColor = pen.GetColorVector();
            var fillColor = brush.GetColorVector();

            // Sprite sizes are half the requested width and height. The stroke colour goes into
            // FillColor and the fill colour into ShadowColor. Thickness is halved: a 3-pixel
            // stroke gives 1.5.
            var psConstants = new PsConstants()
            {
                ScreenHeight = (float)ViewportSize.Height,
                ScreenWidth = (float)ViewportSize.Width,
                
                SpriteWidth = width * 0.5f,
                SpriteHeight = height * 0.5f,

                FillColor = strokeColor,
                ShadowColor = fillColor,

                ThicknessByTwo = pen.StrokeThickness / 2.0f,
                AntialiasingConstant = pen.Antialiased ? 1.0f : 0,
            };

            // Perform batching for a screenSize the same strokes 
            PixelShaderEffectType type = PixelShaderEffectType.Ellipse;

            // Ellipses no larger than one pixel in both directions use the EllipsePoint variant,
            // e.g. width 1 and height 0.5.
            if ((width <= 1 && height <= 1))
            {
                type = PixelShaderEffectType.EllipsePoint;
            }

            foreach (var point in centres)
            {
                // Committing before the push keeps each vertex in the same buffer as the operation
                // that will draw it.
                if (FreeVertexCount < 1)
                {
                    Commit();
                    Reset();
                }

                PushVertex(point);

                // Only the most recent pending operation is a merge candidate, so alternating
                // styles produce one operation per centre.
                var currentOperation = GetLastPendingOperation();
                if (currentOperation != null)
                {
                    var psC = currentOperation.PsConstants;
                    // The pen is compared by reference, so two equal pens created separately do
                    // not merge; the fill is compared through ShadowColor.
                    var areButtonOperationsComparable = currentOperation.Pen == strokePen &&
                        currentOperation.PsEffectType == type &&
                        psC.SpriteWidth == psConstants.SpriteWidth &&
                        psC.SpriteHeight == psConstants.SpriteHeight &&
                        psC.ShadowColor == fillColor;

                    if (areButtonOperationsComparable)
                    {
                        currentOperation.Count++;
                        continue;
                    }
                }

                // A new operation begins right after the previous operation's vertices, or at 0
                // when there is no pending operation.
                var operation = new UberOperation()
                {
                    PsEffectType = type,
                    StartIndex = currentOperation != null ? currentOperation.StartIndex + currentOperation.Count : 0,
                    Count = 1,
                    Topology = PrimitiveTopology.PointList,
                    PsConstants = psConstants,
                    Pen = strokePen,
                };

                PendingOperations.Add(operation);
            }
        }

        /// <summary>
        /// Single-ellipse form: converts the sizes to float and wraps the centre in a one-element
        /// array.
        /// </summary>
        public void AddEllipse(double width, double height, Point point, IBrush2D fillBrush, IPen2D strokePen)
        {
            AddEllipse((float)width, (float)height, new[] { point }, fillBrush, strokePen);
        }
    }
}
