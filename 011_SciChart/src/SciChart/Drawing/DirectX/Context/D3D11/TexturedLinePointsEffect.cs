/*
 * Draws full textures and heatmap contour textures as a single four-vertex triangle strip covering
 * a viewport rectangle. Each draw is committed and reset at once, so it never batches with other
 * operations. Rectangles are given in pixels and converted to fractions of the viewport before
 * being sent to the GPU.
 */
using System.Windows;

using SciChart.Data;
using SciChart.Drawing.Common;

using SharpDX;
using SharpDX.D3DCompiler;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using SharpDX.DXGI;

using Device = SharpDX.Direct3D11.Device;
using PrimitiveTopology = SharpDX.Direct3D.PrimitiveTopology;
using ShaderResourceView = SharpDX.Direct3D11.ShaderResourceView;
using Size = System.Windows.Size;

namespace SciChart.Drawing.DirectX.Context.D3D11
{
    internal class TexturedLinePointsEffect : DrawingEffectBase
    {
        public TexturedLinePointsEffect(int poolSize, Device device, Effect uberEffect)
            : base(poolSize, device, uberEffect)
        {
        }

        public override void InitializeInputLayout()
        {
            // Shares technique 14 pass 0 with the ellipse effect, and likewise uses a
            // position-only vertex.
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
        /// The rectangle is divided by the viewport size: in an 800 by 600 viewport, (200, 150,
        /// 400, 300) becomes (0.25, 0.25, 0.5, 0.5).
        /// </summary>
        public void DrawTexture(ITexture2D texture, Rect viewportRect, bool filter)
        {
            // orthogonal projection: screen width and height are equal to ViewportSize

            var texRect = new Rect(viewportRect.X / ViewportSize.Width, viewportRect.Y / ViewportSize.Height, viewportRect.Width / ViewportSize.Width, viewportRect.Height / ViewportSize.Height);

            var resourceView = texture.GetShaderResourceView();

            var psConstants = new PsConstants()
            {
                ScreenHeight = (float)ViewportSize.Height,
                ScreenWidth = (float)ViewportSize.Width,
                SpriteWidth = (float)ViewportSize.Width,
                SpriteHeight = (float)ViewportSize.Height,
                IsTexturePointFiltered = filter,
            };

            // The corners are ordered left-bottom, left-top, right-bottom, right-top, the order a
            // four-vertex triangle strip needs to cover the quad.
            var v0 = new Vector2((float)texRect.Left, (float)texRect.Bottom);
            var v1 = new Vector2((float)texRect.Left, (float)texRect.Top);
            var v2 = new Vector2((float)texRect.Right, (float)texRect.Bottom);
            var v3 = new Vector2((float)texRect.Right, (float)texRect.Top);

            AddOperation(v0, v1, v2, v3, 1, 1, -1, -1, new UberOperation()
            {
                PsEffectType = PixelShaderEffectType.Image,
                StartIndex = PendingOperationCount,
                Count = 4,
                Topology = PrimitiveTopology.TriangleStrip,
                PsConstants = psConstants,
                ShaderResourceView = resourceView
            }, TranslationType.None);

            // Flushed immediately so the texture's constants and resource view are not shared with
            // a later operation.
            Commit();
            Reset();
        }

        /// <summary>
        /// The contour settings and colour are passed to AddOperation alongside the vertices rather
        /// than set in PsConstants. The colour texture and height texture are bound as the first
        /// and second resource views.
        /// </summary>
        public void DrawHeatmapContours(ITexture2D colorTexture, ITexture2D heightTexture, Rect viewportRect, int col, float thickness, float interval, float offset, float zMin, float zMax)
        {
            var texRect = new Rect(viewportRect.X / ViewportSize.Width, viewportRect.Y / ViewportSize.Height, viewportRect.Width / ViewportSize.Width, viewportRect.Height / ViewportSize.Height);

            var colorResourceView = colorTexture.GetShaderResourceView();
            var heightResourceView = heightTexture.GetShaderResourceView();

            var psConstants = new PsConstants()
            {
                ScreenHeight = (float)ViewportSize.Height,
                ScreenWidth = (float)ViewportSize.Width,
                SpriteWidth = (float)ViewportSize.Width,
                SpriteHeight = (float)ViewportSize.Height,
            };

            var v0 = new Vector2((float)texRect.Left, (float)texRect.Bottom);
            var v1 = new Vector2((float)texRect.Left, (float)texRect.Top);
            var v2 = new Vector2((float)texRect.Right, (float)texRect.Bottom);
            var v3 = new Vector2((float)texRect.Right, (float)texRect.Top);

            // Same corner order as DrawTexture, with the contour parameters added per operation.
            AddOperation(v0, v1, v2, v3, thickness, interval, offset, zMin, zMax, col,
                new UberOperation()
                {
                    PsEffectType = PixelShaderEffectType.HeatmapContour,
                    StartIndex = PendingOperationCount,
                    Count = 4,
                    Topology = PrimitiveTopology.TriangleStrip,
                    PsConstants = psConstants,
                    ShaderResourceView = colorResourceView,
                    ShaderResourceView2 = heightResourceView
                }, TranslationType.None);

            // As with DrawTexture, each contour draw is committed on its own.
            Commit();
            Reset();
        }
    }
}
