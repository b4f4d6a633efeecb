/*
 * Draws batches of pre-coloured sprite vertices, one point-list vertex per sprite, textured from a
 * DisposableImageSprite. Ranges longer than DataStructureCount are split into full-size parts that
 * are committed in turn. The last part stays pending for a later commit. Vertices use a BGRA
 * colour element, unlike the RGBA layout of DirectPixelDrawingEffect.
 */
using System;

using SciChart.Data;
using SciChart.Drawing.Common;

using SharpDX;
using SharpDX.D3DCompiler;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using SharpDX.DXGI;

using Device = SharpDX.Direct3D11.Device;
using PrimitiveTopology = SharpDX.Direct3D.PrimitiveTopology;
using Size = System.Windows.Size;

namespace SciChart.Drawing.DirectX.Context.D3D11
{
    internal class SpriteDrawingEffect : DrawingEffectBase
    {
        public SpriteDrawingEffect(int poolSize, Device device, Effect uberEffect)
            : base(poolSize, device, uberEffect)
        {
        }

        public override void InitializeInputLayout()
        {
            // Layout is matched to pass 0 of technique 0 and spans 16 bytes: position, 4-byte
            // colour, one float.
            var signature = UberEffect.GetTechniqueByIndex(0).GetPassByIndex(0).Description.Signature;
            InputLayout = new InputLayout(Device, signature, new[]
            {
                new InputElement("POSITION", 0, Format.R32G32_Float, 0, 0),
                new InputElement("COLOR", 0, Format.B8G8R8A8_UNorm, 8, 0),
                new InputElement("TEXCOORD", 0, Format.R32_Float, 12, 0),
            });
        }

        public override int GetVertexSize()
        {
            // position + color + texCoord
            return Vector2.SizeInBytes + 8;
        }

        /// <summary>
        /// Requires an open Stream and a DisposableImageSprite, which supplies the texture view and
        /// the sprite size used for every vertex of the operation.
        /// </summary>
        public void AddSpritesFromColoredVertices(ISprite2D sprite, ColoredVertex[] vertices, int startIndex, int count)
        {
            if (count > DataStructureCount)
            {
                // Split into several operations
                var splittedStart = startIndex;
                // With a limit of 100 and count 250 the loop sends two full parts of 100, each
                // committed, and the remainder below is 50. Count 200 gives one loop part and a
                // remainder of 100.
                for (var i = 0; i + DataStructureCount < count; i += DataStructureCount)
                {
                    AddSpritesFromColoredVertices(sprite, vertices, splittedStart, DataStructureCount);
                    splittedStart += DataStructureCount;

                    Commit();
                    Reset();
                }

                // Add remainder
                var remainder = count - (splittedStart - startIndex);
                // The last part is queued but not committed, so it can still batch with later
                // sprites.
                AddSpritesFromColoredVertices(sprite, vertices, splittedStart, remainder);
            }
            else
            {
                var imageSprite = sprite as DisposableImageSprite;
                if (imageSprite == null)
                {
                    throw new ArgumentException();
                }

                if (Stream == null)
                {
                    throw new InvalidOperationException();
                }

                var resourceView = imageSprite.GetImageShaderResourceView();
                var psConstants = new PsConstants()
                {
                    ScreenHeight = (float)ViewportSize.Height,
                    ScreenWidth = (float)ViewportSize.Width,
                    SpriteWidth = (float)imageSprite.Width,
                    SpriteHeight = (float)imageSprite.Height,
                };

                // If the range will not fit after the vertices already pending, those are flushed
                // first so the range stays in one buffer.
                if (NumVertices + count > DataStructureCount)
                {
                    Commit();
                    Reset();
                }

                // Captured before pushing, so it is the first vertex index of this range.
                var operationIndex = PendingOperationCount;
                PushVertices(vertices, startIndex, count);

                // The range becomes one operation with one vertex per sprite.
                PendingOperations.Add(new UberOperation()
                {
                    PsEffectType = PixelShaderEffectType.ColoredSprite,
                    StartIndex = operationIndex,
                    Count = count,
                    Topology = PrimitiveTopology.PointList,
                    PsConstants = psConstants,
                    ShaderResourceView = resourceView
                });
            }
        }
    }
}
