/*
 * Turns 2D rectangle, texture, polygon, area and band requests into triangle-list vertices and
 * queued draw commands on a Direct3D 11 buffer. Each public method checks the brush or texture
 * type and fills a UPC constant block with the viewport size and per-call values. It then writes
 * vertices through the inherited AddVertex and AddPosition helpers and appends QPC commands that
 * record the technique, the first vertex index and the vertex count. A command's start is read
 * from vertexCount only after any End and Begin restart, so it always points into the batch that
 * holds its vertices. FillArea and FillBand stream their input and may split it across several
 * commands when the buffer runs low.
 */
using SciChart.Drawing.Common;
using System;
using SharpDX;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace A
{
    using Point = System.Windows.Point;
    using Rect = System.Windows.Rect;

    /// <summary>
    /// Adds shape-specific drawing methods to the inherited buffer; all of them share its
    /// vertexCount, RemainingCapacity and drawCommands state.
    /// </summary>
    class Direct3D11PolygonsRenderBuffer : Direct3D11RenderContextBuffer
    {
        /// <summary>
        /// Passed as the second argument to the texture brush's S call in the fill methods.
        /// </summary>
        private readonly int brushParameter;

        public Direct3D11PolygonsRenderBuffer(int bufferSize, SharpDX.Direct3D11.Device device, SharpDX.Direct3D11.Effect effect)
            : base(bufferSize, device, effect)
        {
        }

        /// <summary>
        /// Queues one rectangle that samples heightsTexture, with texture as an optional second
        /// resource; each is cast to YPC to get its view, so other types throw on the cast, a null
        /// texture just leaves ShaderResourceView null, and a null heightsTexture fails at its
        /// Width.
        /// </summary>
        public void DrawHeightMap(ITexture2D texture, ITexture2D heightsTexture, Rect rect, int color, int flags, float minimum, float range, float opacity, float parameterX, float parameterY)
        {
            // WPF Rect keeps Bottom at least Top, so for Rect(0, 10, 100, 50) left is 0, right
            // 100, top 10 and bottom 60.
            var left = (float)rect.Left;
            var right = (float)rect.Right;
            var bottom = (float)rect.Bottom;
            var top = (float)rect.Top;

            // Six vertices follow, so a batch with six or fewer free slots is ended and a new one
            // begun first; start below is read only after this.
            if (RemainingCapacity <= 6)
            {
                End();
                Begin();
            }

            // M and J carry the viewport height and width; the rest of the block is set per
            // technique below.
            var constants = new UPC
            {
                M = (float)ViewportSize.Height,
                J = (float)ViewportSize.Width
            };
            var tint = new SharpDX.Color(color);
            float textureWidth = heightsTexture.Width;
            float textureHeight = heightsTexture.Height;

            // Packs the height texture's size with its reciprocals, for example 256 by 128 gives
            // (256, 128, 0.00390625, 0.0078125).
            var textureSize = new Vector4(textureWidth, textureHeight, 1f / textureWidth, 1f / textureHeight);

            // T and AB hold the left and bottom edges, O the width, and S is top minus bottom,
            // which is zero or negative; the Rect above gives O 100 and S -50.
            constants.T = left;
            constants.AB = bottom;
            constants.O = right - left;
            constants.S = top - bottom;
            constants.bz = (float)Math.PI;
            // The tint's channels are scaled from 0..255 to 0..1 and stored in blue, green, red,
            // alpha order.
            constants.bx = new Vector4(
                tint.B / 255.0f,
                tint.G / 255.0f,
                tint.R / 255.0f,
                Math.Min(tint.A / 255.0f, 1.0f)
            );

            // Holds the minimum, the reciprocal of range and the opacity; range 40 gives 0.025,
            // and a zero range yields an infinity from float division rather than an exception.
            constants.cb = new Vector4(minimum, 1.0f / range, opacity, 0.0f);
            constants.cc = new Vector4(parameterX, parameterY, 0, 0);
            constants.cd = textureSize;

            // Captured before the six vertices are written, so the command's D points at the first
            // of them.
            var start = vertexCount;

            // Two triangles, left-bottom, right-bottom, left-top and left-top, right-bottom,
            // right-top, together cover the rectangle.
            AddVertex(left, bottom);
            AddVertex(right, bottom);
            AddVertex(left, top);
            AddVertex(left, top);
            AddVertex(right, bottom);
            AddVertex(right, top);

            var textureView = texture == null ? null : ((YPC)texture).D();
            var commands = drawCommands;
            var command = new QPC()
            {
                bm = RenderingTechniqueIndex2D.HeightMap,
                bn = SharpDX.Direct3D.PrimitiveTopology.TriangleList,
                D = start,
                I = 6,
                bo = constants,
                ShaderResourceView = textureView,
                HeightsMapResourceView = ((YPC)heightsTexture).D()
            };

            commands.Add(command);
        }

        /// <summary>
        /// Queues a textured rectangle from a YPC texture; any other type, null included, throws
        /// ArgumentException before anything is written.
        /// </summary>
        public void DrawTexture(ITexture2D texture, Rect rect, bool useAlternate)
        {
            if (texture is YPC)
            {
                var left = (float)rect.Left;
                var right = (float)rect.Right;
                var bottom = (float)rect.Bottom;
                var top = (float)rect.Top;

                if (RemainingCapacity <= 6)
                {
                    End();
                    Begin();
                }

                // Unlike DrawHeightMap no colour or height constants are set, only the viewport,
                // the edges and bz, with S again top minus bottom.
                var constants = new UPC
                {
                    M = (float)ViewportSize.Height,
                    J = (float)ViewportSize.Width
                };

                constants.T = left;
                constants.AB = bottom;
                constants.O = right - left;
                constants.S = top - bottom;
                constants.bz = (float)Math.PI;

                var start = vertexCount;

                AddVertex(left, bottom);
                AddVertex(right, bottom);
                AddVertex(left, top);
                AddVertex(left, top);
                AddVertex(right, bottom);
                AddVertex(right, top);

                // useAlternate only switches the technique; vertices and constants are identical.
                var technique = useAlternate ? RenderingTechniqueIndex2D.TextureAlternate : RenderingTechniqueIndex2D.Texture;
                var command = new QPC()
                {
                    bm = technique,
                    bn = SharpDX.Direct3D.PrimitiveTopology.TriangleList,
                    D = start,
                    I = 6,
                    bo = constants,
                    ShaderResourceView = ((YPC)texture).D()
                };

                drawCommands.Add(command);
            }
            else
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Fills the axis-aligned rectangle spanned by two opposite corners with a ZPC or CQC
        /// brush; any other brush, or null, throws ArgumentException.
        /// </summary>
        public void FillRectangle(IBrush2D brush, Point point1, Point point2, double angle)
        {
            if (brush is ZPC || brush is CQC)
            {
                // Corners may come in any order; min and max turn (30,20) and (10,5) into left 10,
                // right 30, bottom 5 and top 20.
                var left = (float)Math.Min(point1.X, point2.X);
                var right = (float)Math.Max(point1.X, point2.X);
                var bottom = (float)Math.Min(point1.Y, point2.Y);
                var top = (float)Math.Max(point1.Y, point2.Y);

                // With a zero angle left and right trade places, so in that example left is 30 and
                // right 10, and a per-primitive O becomes -20; any non-zero angle keeps them
                // ordered.
                if (angle == 0)
                {
                    var swap = left;
                    left = right;
                    right = swap;
                }

                if (RemainingCapacity <= 6)
                {
                    End();
                    Begin();
                }

                var constants = new UPC
                {
                    M = (float)ViewportSize.Height,
                    J = (float)ViewportSize.Width
                };

                // Only a solid brush sets bx: red, green and blue are scaled to 0..1 and alpha is
                // the smaller of A/255 and the brush's S, so A 255 with S 0.5 gives 0.5.
                var solidBrush = brush as ZPC;
                if (solidBrush is ZPC)
                {
                    var color = solidBrush.Color;

                    constants.bx = new Vector4(
                        color.R / 255.0f,
                        color.G / 255.0f,
                        color.B / 255.0f,
                        Math.Min(
                            color.A / 255.0f,
                            (float)solidBrush.S
                        )
                    );
                }

                // A texture brush passes the rectangle's bounds and the angle only in
                // per-primitive mapping; other modes leave T, AB, O, S and bz at their defaults.
                if (brush is CQC)
                {
                    if (((CQC)brush).MappingMode == TextureMappingMode.PerPrimitive)
                    {
                        constants.T = left;
                        constants.AB = bottom;
                        constants.O = right - left;
                        constants.S = top - bottom;
                        constants.bz = (float)angle;
                    }
                }

                var start = vertexCount;

                AddVertex(left, bottom);
                AddVertex(right, bottom);
                AddVertex(left, top);
                AddVertex(left, top);
                AddVertex(right, bottom);
                AddVertex(right, top);

                // ZPC picks SolidFill; a CQC picks TextureFill for PerScreen mapping and
                // TextureFillPerPrimitive for any other mode.
                var technique = (brush is ZPC) ? RenderingTechniqueIndex2D.SolidFill :
                (((CQC)brush).MappingMode == TextureMappingMode.PerScreen) ? RenderingTechniqueIndex2D.TextureFill : RenderingTechniqueIndex2D.TextureFillPerPrimitive;

                // For a CQC brush the resource view comes from its S call with the viewport size,
                // brushParameter and 0; a solid brush leaves it null.
                var command = new QPC()
                {
                    bm = technique,
                    bn = SharpDX.Direct3D.PrimitiveTopology.TriangleList,
                    D = start,
                    I = 6,
                    bo = constants,
                    ShaderResourceView = (brush is CQC) ? ((CQC)brush).S(ViewportSize, brushParameter, 0d) : null
                };

                drawCommands.Add(command);
            }
            else
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Tessellates an arbitrary outline into triangles with HPC and queues them as one command;
        /// textureParameter reaches only the texture brush's S call.
        /// </summary>
        public void FillPolygon(IBrush2D brush, IEnumerable<Point> polygon, double textureParameter = 0)
        {
            if (brush is ZPC || brush is CQC)
            {
                // The check comes before the points are enumerated, so the input sequence is not
                // consumed when it throws.
                if (vertexStream == null)
                {
                    throw new InvalidOperationException();
                }

                // Only the viewport and bz are set here; T, AB, O and S stay at their defaults.
                var constants = new UPC
                {
                    M = (float)ViewportSize.Height,
                    J = (float)ViewportSize.Width,
                    bz = (float)Math.PI
                };

                // Same solid-colour packing as FillRectangle.
                var solidBrush = brush as ZPC;
                if (solidBrush is ZPC)
                {
                    var color = solidBrush.Color;

                    constants.bx = new Vector4(
                        color.R / 255.0f,
                        color.G / 255.0f,
                        color.B / 255.0f,
                        Math.Min(
                            color.A / 255.0f,
                            (float)solidBrush.S
                        )
                    );
                }

                // The sequence is materialised once so it can be counted and indexed; a null
                // sequence throws from ToList.
                var points = polygon.ToList();
                // Polygons with fewer than three points are skipped, as no triangle can be formed.
                if (points.Count < 3)
                {
                    return;
                }

                var tessellator = new HPC();
                // Each point becomes a contour vertex at z 0 with no Data attached.
                var contour = new ContourVertex[points.Count];
                for (int i = 0; i < points.Count; i++)
                {
                    contour[i] = new ContourVertex();
                    contour[i].Position = new UOC();
                    contour[i].Position.l = (float)points[i].X;
                    contour[i].Position.m = (float)points[i].Y;
                    contour[i].Position.n = 0;
                }

                // The contour goes to I, then D is called with NonZero winding, Polygons output
                // and 3, after which tessellator.I is read as the number of output elements.
                tessellator.I(contour);
                tessellator.D(WindingRule.NonZero, ElementType.Polygons, 3);

                // Three vertices per element, so 4 elements give 12 vertices.
                int vertexTotal = tessellator.I * 3;

                // The whole polygon must fit in one batch, so the restart here happens when fewer
                // than vertexTotal slots remain rather than at six.
                if (RemainingCapacity < vertexTotal)
                {
                    End();
                    Begin();
                }

                int start = vertexCount;

                // Each of the first vertexTotal entries of D is an index resolved back through D
                // to a vertex, whose x and y are written and whose z is dropped.
                for (int i = 0; i < vertexTotal; i++)
                {
                    int index = tessellator.D[i];
                    AddVertex(tessellator.D[index].Position.l, tessellator.D[index].Position.m);
                }

                // Texture brushes always use TextureFill here; unlike FillRectangle there is no
                // per-primitive choice.
                var command = new QPC()
                {
                    bm = brush is ZPC ? RenderingTechniqueIndex2D.SolidFill : RenderingTechniqueIndex2D.TextureFill,
                    bn = SharpDX.Direct3D.PrimitiveTopology.TriangleList,
                    D = start,
                    I = vertexTotal,
                    bo = constants,
                    ShaderResourceView = (brush is CQC) ? ((CQC)brush).S(ViewportSize, brushParameter, textureParameter) : null
                };

                drawCommands.Add(command);
            }
            else
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Fills the region between a polyline and the horizontal line y = zeroLine, writing two
        /// triangles for each pair of neighbouring points, which must come in non-decreasing X
        /// order.
        /// </summary>
        public void FillArea(IBrush2D brush, IEnumerable<Point> points, double zeroLine, double reserved, bool reservedFlag)
        {
            if (brush is ZPC || brush is CQC)
            {
                if (vertexStream == null)
                {
                    throw new InvalidOperationException();
                }

                var constants = new UPC
                {
                    M = (float)ViewportSize.Height,
                    J = (float)ViewportSize.Width
                };

                var solidBrush = brush as ZPC;
                if (solidBrush is ZPC)
                {
                    var color = solidBrush.Color;

                    constants.bx = new Vector4(
                        color.R / 255.0f,
                        color.G / 255.0f,
                        color.B / 255.0f,
                        Math.Min(
                            color.A / 255.0f,
                            (float)solidBrush.S
                        )
                    );
                }

                // The enumerator is kept across flushes, so each batch resumes at the point that
                // did not fit.
                var enumerator = points.GetEnumerator();

                // previous is null until the first point is read, so an empty or single-point
                // sequence writes nothing and queues no command.
                Point? previous = null;
                // resume makes the inner loop reuse enumerator.Current instead of advancing, after
                // a flush.
                var resume = false;

                while (true)
                {
                    bool needsFlush = false;
                    // Each pass starts a new command at the current vertexCount.
                    int start = vertexCount, count = 0;

                    while (resume || enumerator.MoveNext())
                    {
                        resume = false;
                        var p = enumerator.Current;

                        if (previous != null)
                        {
                            // The check runs before this segment's six vertices; on a full batch
                            // the loop breaks without moving previous, so the same previous-to-p
                            // segment is written first in the next batch.
                            if (RemainingCapacity <= 6)
                            {
                                needsFlush = true;
                                resume = true;
                                break;
                            }

                            // Only a decrease in X throws; equal X values pass.
                            if (p.X < previous.Value.X)
                            {
                                throw new ArgumentException("points in enumeration must be sorted by X");
                            }

                            // Both Y values under zeroLine: the quad between the two points and
                            // their feet on zeroLine, as triangles previous, p, p-foot and
                            // previous, p-foot, previous-foot.
                            if (p.Y < zeroLine && previous.Value.Y < zeroLine)
                            {
                                AddVertex(previous.Value);
                                AddVertex(p);
                                AddVertex((float)p.X, (float)zeroLine);
                                AddVertex((float)previous.Value.X, (float)previous.Value.Y);
                                AddVertex((float)p.X, (float)zeroLine);
                                AddVertex((float)previous.Value.X, (float)zeroLine);
                                count += 6;
                            }
                            else if (p.Y >= zeroLine && previous.Value.Y < zeroLine)
                            {
                                // Previous is under zeroLine and p on or over it, so p.Y -
                                // previous.Y is positive and never zero; previous (0,-2), p (4,2)
                                // and zeroLine 0 give crossX 0 + 4*2/4 = 2, with one triangle on
                                // each side of the crossing.
                                var crossX = previous.Value.X + (p.X - previous.Value.X) * (zeroLine - previous.Value.Y) / (p.Y - previous.Value.Y);
                                AddVertex(previous.Value);
                                AddPosition(crossX, zeroLine);
                                AddPosition(previous.Value.X, zeroLine);
                                AddPosition(crossX, zeroLine);
                                AddPosition(p.X, zeroLine);
                                AddPosition(p.X, p.Y);
                                count += 6;
                            }
                            else if (p.Y >= zeroLine && previous.Value.Y >= zeroLine)
                            {
                                // Both on or over zeroLine: the same quad shape as the first case,
                                // with the feet written through AddPosition.
                                AddPosition(previous.Value.X, zeroLine);
                                AddVertex(p);
                                AddVertex(previous.Value);
                                AddPosition(previous.Value.X, zeroLine);
                                AddPosition(p.X, zeroLine);
                                AddVertex(p);
                                count += 6;
                            }
                            else
                            {
                                // Remaining case, previous on or over and p under zeroLine, so
                                // previous.Y - p.Y is positive; previous (0,3), p (6,-3) and
                                // zeroLine 0 give crossX 0 + 6*3/6 = 3.
                                var crossX = previous.Value.X + (p.X - previous.Value.X) * (previous.Value.Y - zeroLine) / (previous.Value.Y - p.Y);
                                AddPosition(previous.Value.X, zeroLine);
                                AddPosition(crossX, zeroLine);
                                AddVertex(previous.Value);
                                AddPosition(crossX, zeroLine);
                                AddVertex(p);
                                AddPosition(p.X, zeroLine);
                                count += 6;
                            }
                        }

                        previous = p;
                    }

                    // A command is queued for whatever this pass wrote, even when it stopped
                    // early, so a split area draws as several commands.
                    if (count != 0)
                    {
                        var command = new QPC()
                        {
                            bm = brush is ZPC ? RenderingTechniqueIndex2D.SolidFill : RenderingTechniqueIndex2D.TextureFill,
                            bn = SharpDX.Direct3D.PrimitiveTopology.TriangleList,
                            D = start,
                            I = count,
                            bo = constants,
                            ShaderResourceView = (brush is CQC) ? ((CQC)brush).S(ViewportSize, brushParameter, 0d) : null
                        };
                        drawCommands.Add(command);
                    }

                    // After a flush the outer loop starts a new pass that resumes with the held
                    // point; otherwise the sequence is exhausted and the method ends.
                    if (needsFlush)
                    {
                        End();
                        Begin();
                    }
                    else break;
                }

            }
            else
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Fills the band traced by a sequence of point pairs, joining each neighbouring pair of
        /// tuples with a quad of two triangles; textureParameter reaches only the texture brush's S
        /// call.
        /// </summary>
        public void FillBand(IBrush2D brush, IEnumerable<Tuple<Point, Point>> segments, double textureParameter = 0, bool flag = false)
        {
            if (brush is ZPC || brush is CQC)
            {
                if (vertexStream == null)
                {
                    throw new InvalidOperationException();
                }

                var constants = new UPC
                {
                    M = (float)ViewportSize.Height,
                    J = (float)ViewportSize.Width
                };

                var solidBrush = brush as ZPC;
                if (solidBrush is ZPC)
                {
                    var color = solidBrush.Color;

                    constants.bx = new Vector4(
                        color.R / 255.0f,
                        color.G / 255.0f,
                        color.B / 255.0f,
                        Math.Min(
                            color.A / 255.0f,
                            (float)solidBrush.S
                        )
                    );
                }

                var enumerator = segments.GetEnumerator();

                // previous starts as null, so the first segment only seeds it.
                Tuple<Point, Point> previous = null;
                // Same flush and resume scheme as FillArea: the tuple that did not fit is reused
                // next pass, with previous unchanged.
                var resume = false;

                while (true)
                {
                    bool needsFlush = false;
                    int start = vertexCount, count = 0;

                    while (resume || enumerator.MoveNext())
                    {
                        resume = false;
                        var p = enumerator.Current;

                        if (previous != null)
                        {
                            if (RemainingCapacity <= 6)
                            {
                                needsFlush = true;
                                resume = true;
                                break;
                            }

                            // Triangles previous.Item1, previous.Item2, p.Item1 and p.Item1,
                            // p.Item2, previous.Item2 share the edge from previous.Item2 to
                            // p.Item1; no ordering of the input is checked.
                            AddPosition(previous.Item1.X, previous.Item1.Y);
                            AddPosition(previous.Item2.X, previous.Item2.Y);
                            AddPosition(p.Item1.X, p.Item1.Y);
                            AddPosition(p.Item1.X, p.Item1.Y);
                            AddPosition(p.Item2.X, p.Item2.Y);
                            AddPosition(previous.Item2.X, previous.Item2.Y);
                            count += 6;
                        }

                        previous = p;
                    }

                    // One command per pass, so a flushed band is drawn as several commands.
                    if (count != 0)
                    {
                        var command = new QPC()
                        {
                            bm = brush is ZPC ? RenderingTechniqueIndex2D.SolidFill : RenderingTechniqueIndex2D.TextureFill,
                            bn = SharpDX.Direct3D.PrimitiveTopology.TriangleList,
                            D = start,
                            I = count,
                            bo = constants,
                            ShaderResourceView = (brush is CQC) ? ((CQC)brush).S(ViewportSize, brushParameter, textureParameter) : null
                        };
                        drawCommands.Add(command);

                    }

                    if (needsFlush)
                    {
                        End();
                        Begin();
                    }
                    else break;
                }
            }
            else
            {
                throw new ArgumentException();
            }
        }
    }
}
