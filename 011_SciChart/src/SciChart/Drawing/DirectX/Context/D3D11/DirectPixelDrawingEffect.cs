/*
 * Turns columns of per-pixel ARGB colours into GPU vertices for one screen column x. Each batch
 * becomes NonAntialiased triangle-strip or point operations in the base class's pending list. The
 * first public AddPixels spaces colours evenly between two y bounds. The second takes explicit y
 * coordinates, with one more y than colours in the uniform case, and passes them to the private
 * AddPixels. Both split input that would exceed DataStructureCount, committing and resetting
 * between parts. The Stream must be open before any vertex is pushed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    /// <summary>
    /// Vertices are 16 bytes: a float2 position, an RGBA8 colour and one float texcoord, which is
    /// the layout built in InitializeInputLayout.
    /// </summary>
    internal class DirectPixelDrawingEffect : DrawingEffectBase
    {
        public DirectPixelDrawingEffect(int poolSize, Device device, Effect uberEffect)
            : base(poolSize, device, uberEffect)
        {
        }

        public override void InitializeInputLayout()
        {
            // The input layout is validated against the signature of pass 0 of technique 8 of the
            // shared effect, so the element list below must match that pass's vertex input.
            var signature = UberEffect.GetTechniqueByIndex(8).GetPassByIndex(0).Description.Signature;

            InputLayout = new InputLayout(Device, signature, new[]
            {
                new InputElement("POSITION", 0, Format.R32G32_Float, 0, 0),
                new InputElement("COLOR", 0, Format.R8G8B8A8_UNorm, 8, 0),
                new InputElement("TEXCOORD", 0, Format.R32_Float, 12, 0),
            });
        }

        /// <summary>
        /// Must equal the byte span of the layout above: 8 bytes of position plus 4 of colour plus
        /// 4 of texcoord.
        /// </summary>
        public override int GetVertexSize()
        {
            // position + color + texCoord
            return Vector2.SizeInBytes + 8;
        }


        /// <summary>
        /// Emits one vertex per colour and one triangle-strip operation over them. When there are
        /// too many colours, it recurses on leading slices and commits each slice before handling
        /// the rest.
        /// </summary>
        public void AddPixels(int x, int startY, int endY, IList<int> pixelColorsArgb, double opacity, bool yAxisIsFlipped)
        {
            // Despite the formula's shape, count always comes out equal to pixelColorsArgb.Count;
            // for 0 colours it is 0 + (-1) + 1 = 0.
            const int pixelYCords = 2;
            // For two colours the count is (2 - 2/2) + 1*(1-1) + 1 = 2. In general the count is
            // (n - n/2) + n/2 - 1 + 1 = n.
            var count = (pixelColorsArgb.Count - pixelColorsArgb.Count / pixelYCords)
                         + (pixelYCords - 1) * (pixelColorsArgb.Count / pixelYCords - 1) + 1;
            // Each pass peels off DataStructureCount colours and the matching share of the y span,
            // so the remainder is drawn by the code below once it fits.
            while (count > DataStructureCount)
            {
                var span = yAxisIsFlipped ? startY - endY : endY - startY;
                // The split point is placed in proportion to the colours taken: span 1000, 300
                // colours and a limit of 100 give startY + 333. The long cast keeps span *
                // DataStructureCount from overflowing int.
                var splitY = startY + (yAxisIsFlipped ? -1 : 1) * (int)((long)span * DataStructureCount / pixelColorsArgb.Count);
                AddPixels(x, startY, splitY, pixelColorsArgb.Take(DataStructureCount).ToList(), opacity, yAxisIsFlipped);
                // The slice is flushed before the next one reuses the vertex stream.
                Commit();
                Reset();
                pixelColorsArgb = pixelColorsArgb.Skip(DataStructureCount).ToList();
                startY = splitY;
                count = (pixelColorsArgb.Count - pixelColorsArgb.Count / pixelYCords)
                        + (pixelYCords - 1) * (pixelColorsArgb.Count / pixelYCords - 1) + 1;
            }

            if (Stream == null)
            {
                throw new InvalidOperationException();
            }

            // An opacity of 0 is treated as full opacity rather than drawing nothing.
            if (opacity == 0)
            {
                opacity = 1;
            }

            // dhPix is the signed distance from startY towards endY, measured in the direction the
            // axis grows.
            var dhPix = (yAxisIsFlipped ? startY : endY) - (yAxisIsFlipped ? endY : startY);
            // Only widens spans when |dhPix| is at least Count - 1. A positive span below Count -
            // 1 gets |dhPix|/(Count - 1) = 0 added, while -10 with 5 colours becomes -10 + 10/4 =
            // -8.
            dhPix = pixelColorsArgb.Count > 1 && dhPix < pixelColorsArgb.Count - 1 ? dhPix + Math.Abs(dhPix) / (pixelColorsArgb.Count - 1) : dhPix;
            // Per-colour step in pixels as a float, so 10 pixels over 4 colours gives steps of
            // 2.5.
            var dh = dhPix / (float)pixelColorsArgb.Count;

            for (var i = 0; i < pixelColorsArgb.Count; i++)
            {
                var color = pixelColorsArgb[i];
                // Vertex i sits i steps from startY, moving up or down according to
                // yAxisIsFlipped.
                PushVertex(x, startY + i * (yAxisIsFlipped ? -1 : 1) * dh, color, opacity);
            }

            // PendingOperationCount is read as the number of vertices pushed so far, so
            // subtracting count points at the first vertex pushed by this call.
            var opStartIndex = PendingOperationCount - count;

            PendingOperations.Add(new UberOperation()
            {
                PsEffectType = PixelShaderEffectType.NonAntialiased,
                StartIndex = opStartIndex,
                Count = count,
                Topology = PrimitiveTopology.TriangleStrip,
                PsConstants = GetPlainPsConstants(),
            });
        }

        /// <summary>
        /// For the non-split case count is 4n - 2 for n colours, matching the uniform path's 2 + (y
        /// count - 2) * 4 vertices when there are n + 1 y coordinates. Larger inputs are cut into
        /// small chunks that re-enter this method. The batch is committed once after all chunks.
        /// </summary>
        public void AddPixels(int x, int[] yCoordinates, IList<int> pixelColorsArgb, double opacity, bool isUniform, bool yAxisIsFlipped)
        {
            var count = (pixelColorsArgb.Count * 4) - 2;
            if (count > DataStructureCount)
            {
                // qCount is how many colours fit in one batch at four vertices each, less the two
                // end vertices: a limit of 98 gives 25.
                var qCount = (DataStructureCount + 2) / 4;
                var flippedHalfCount = pixelColorsArgb.Count / 2;
                var counter = 0;
                var fStart = 0;
                var sCount = 0;
                // The first chunk is always the first two colours with three y values; counter and
                // fStart stay 0, so offsets are relative to the start.
                AddPixels(x, yCoordinates.Skip(counter).Take(3).ToArray(), pixelColorsArgb.Skip(counter).Take(2).ToList(), opacity, isUniform, yAxisIsFlipped);
                // Walks four-colour chunks from index 4 up to just before the middle of the colour
                // list, recording in sCount where the last chunk ended.
                for (var j = 4; j < pixelColorsArgb.Count && j + 4 < flippedHalfCount - 1; j += 4)
                {
                    AddPixels(x, yCoordinates.Skip(counter + j).Take(4).ToArray(), pixelColorsArgb.Skip(counter + j).Take(4).ToList(), opacity, isUniform, yAxisIsFlipped);
                    sCount = j + 4;
                }

                // sCount still equal to fStart means the loop above ran no chunk, so only a final
                // slice of qCount colours from the end is added.
                if (fStart == sCount)
                {
                    AddPixels(x, yCoordinates.Skip(counter + pixelColorsArgb.Count - 1 - qCount).Take(qCount + 1).ToArray(), pixelColorsArgb.Skip(pixelColorsArgb.Count - 1 - qCount).Take(qCount).ToList(),
                              opacity, isUniform, yAxisIsFlipped);
                }
                else
                {
                    // Otherwise the run from fStart to sCount, then four colours just past the
                    // middle, then further four-colour chunks to near the end are added.
                    AddPixels(x, yCoordinates.Skip(counter + fStart).Take(sCount - fStart).ToArray(), pixelColorsArgb.Skip(fStart).Take(sCount - fStart + 1).ToList(), opacity, isUniform,
                              yAxisIsFlipped);
                    AddPixels(x, yCoordinates.Skip(counter + flippedHalfCount + 1).Take(4).ToArray(), pixelColorsArgb.Skip(flippedHalfCount + 1).Take(4).ToList(), opacity, isUniform, yAxisIsFlipped);
                    for (var j = flippedHalfCount + 5; j < pixelColorsArgb.Count && j + 4 < pixelColorsArgb.Count - 1; j += 4)
                    {
                        AddPixels(x, yCoordinates.Skip(counter + j).Take(4).ToArray(), pixelColorsArgb.Skip(counter + j).Take(4).ToList(), opacity, isUniform, yAxisIsFlipped);
                        sCount = j + 4;
                    }

                    // Whatever lies after the last recorded chunk end is added as the closing
                    // chunk.
                    AddPixels(x, yCoordinates.Skip(counter + sCount + 1).Take(pixelColorsArgb.Count - sCount - 1).ToArray(), pixelColorsArgb.Skip(sCount).Take(pixelColorsArgb.Count - sCount).ToList(),
                              opacity, isUniform, yAxisIsFlipped);
                }

                // All chunks added above are flushed together, and the method returns without
                // taking the small-input path.
                Commit();
                Reset();
                return;
            }

            AddPixels(x, yCoordinates, pixelColorsArgb, opacity, isUniform);
        }

        /// <summary>
        /// The non-uniform branch builds colour runs from adjacent y values; the uniform branch
        /// draws a band between each pair of y values. In both branches each vertex passes 0 as the
        /// last PushVertex argument instead of opacity, which only feeds GetColor.
        /// </summary>
        private void AddPixels(int x, IList<int> yCoordinates, IList<int> pixelColorsArgb, double opacity, bool isUniform)
        {
            if (Stream == null)
            {
                throw new InvalidOperationException();
            }

            if (opacity == 0)
            {
                opacity = 1;
            }

            // The first y is pushed on its own as a one-vertex point-list operation before any
            // strip begins.
            if (!isUniform)
            {
                var firstColor = GetColor((uint)pixelColorsArgb[0], opacity);
                PushVertex(x, yCoordinates[0], firstColor, 0);
                var firstOp = new UberOperation
                {
                    PsEffectType = PixelShaderEffectType.NonAntialiased,
                    StartIndex = PendingOperationCount - 1,
                    Count = 1,
                    Topology = PrimitiveTopology.PointList,
                    PsConstants = GetPlainPsConstants(),
                };
                PendingOperations.Add(firstOp);
                var color = GetColor((uint)pixelColorsArgb[0], opacity);
                // start advances with i on every pass. It equals i until the first colour change
                // and i - 1 afterwards. So the strip count below evaluates to 3 at the first
                // change and 4 at later ones.
                var start = 1;
                var opStartIndex = 0;
                // Each new y either extends the current colour run with two vertices or closes the
                // run and opens a new one.
                for (var i = 1; i < yCoordinates.Count; ++i, ++start)
                {
                    // Equal neighbouring colours just repeat the y twice in the current colour,
                    // lengthening the strip without a break.
                    if (pixelColorsArgb[i] == pixelColorsArgb[i - 1])
                    {
                        PushVertex(x, yCoordinates[i], color, 0);
                        PushVertex(x, yCoordinates[i], color, 0);
                    }
                    else
                    {
                        //this case should break currentOperation loop
                        if (start == 2)
                        {
                            PushVertex(x, yCoordinates[i - 1], color, 0);
                        }
                        else if (i > 1 && yCoordinates[i - 1] + 1 != yCoordinates[i - 2])
                        {
                            // Extra vertex at the earlier y unless the two previous y values are
                            // one pixel apart in the decreasing direction.
                            PushVertex(x, yCoordinates[i - 2], color, 0);
                        }

                        // The colour switches only after the closing vertices above were pushed in
                        // the old colour.
                        color = GetColor((uint)pixelColorsArgb[i], opacity);
                        var count = i - 1 - start + 4;
                        var operation = new UberOperation()
                        {
                            PsEffectType = PixelShaderEffectType.NonAntialiased,
                            StartIndex = PendingOperationCount - count,
                            Count = count,
                            Topology = PrimitiveTopology.TriangleStrip,
                            PsConstants = GetPlainPsConstants(),
                        };
                        PendingOperations.Add(operation);
                        // opStartIndex marks where the next strip begins; the final operation
                        // after the loop uses it.
                        start = i - 1;
                        opStartIndex = PendingOperationCount - 1;
                        // The new run starts with a colour-0 vertex followed by one in the new
                        // colour at the same y.
                        PushVertex(x, yCoordinates[i], 0, 0);
                        PushVertex(x, yCoordinates[i], color, 0);
                    }
                }

                // Simplifies to yCoordinates.Count - start + 4. When no colour ever changed,
                // opStartIndex is still 0.
                var c = 1 + yCoordinates.Count - 1 - start + 4;
                var op = new UberOperation()
                {
                    PsEffectType = PixelShaderEffectType.NonAntialiased,
                    StartIndex = opStartIndex,
                    Count = c,
                    Topology = PrimitiveTopology.TriangleStrip,
                    PsConstants = GetPlainPsConstants(),
                };
                PendingOperations.Add(op);
            }
            else
            {
                // Uniform mode needs yCoordinates.Count - 1 colours or more; extra y values reuse
                // the last colour through the Math.Min clamp.
                for (var i = 0; i < yCoordinates.Count; i++)
                {
                    var color = GetColor((uint)pixelColorsArgb[Math.Min(i, pixelColorsArgb.Count - 1)], opacity);
                    // The first and last y get one vertex each, closing the two ends of the single
                    // strip.
                    if (i == 0 || i == yCoordinates.Count - 1)
                    {
                        PushVertex(x, yCoordinates[i], color, 0);
                        continue;
                    }

                    // Each inner y produces a colour-0 edge, two coloured vertices spanning y[i]
                    // to y[i+1], and another colour-0 edge. For 4 y values that is 1 + 4 + 4 + 1 =
                    // 10 vertices, matching count below.
                    PushVertex(x, yCoordinates[i], 0, 0);
                    PushVertex(x, yCoordinates[i], color, 0);
                    PushVertex(x, yCoordinates[i + 1], color, 0);
                    PushVertex(x, yCoordinates[i + 1], 0, 0);
                }

                // Start is counted back from the current vertex position by exactly the vertices
                // pushed in this branch.
                var opStartIndex = PendingOperationCount - (yCoordinates.Count - 2) * 4 - 2;
                var count = (yCoordinates.Count - 2) * 4 + 2;
                var operation = new UberOperation
                {
                    PsEffectType = PixelShaderEffectType.NonAntialiased,
                    StartIndex = opStartIndex,
                    Count = count,
                    Topology = PrimitiveTopology.TriangleStrip,
                    PsConstants = GetPlainPsConstants(),
                };

                PendingOperations.Add(operation);
            }
        }
    }
}
