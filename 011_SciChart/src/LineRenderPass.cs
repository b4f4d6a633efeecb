/*
 * Turns point lists into triangle-list vertices for thick lines, writes them into the vertex
 * stream inherited from VertexBatch, and records a DrawCall for each batch. AddLineSegments splits
 * long inputs into runs that fit the buffer and hands each run to AddLineQuad, which builds one
 * quad per segment from matching entries of the vertices and normals lists. AddJoinedLines instead
 * derives an offset edge for every segment with GetNextLineProjection and joins neighbouring edges
 * at the point GetIntersectionPointOfLineSegments finds. Each writer flushes and remaps the buffer
 * when its batch would not fit, then reads VertexWriteIndex so the DrawCall offset points at the
 * new data.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using SharpDX;
using SharpDX.D3DCompiler;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using SharpDX.DXGI;

using Point = System.Windows.Point;
using PointUtil = SciChart.Drawing.Utility.PointUtil;

/// <summary>
/// Builds triangle geometry for thick polylines and queues it for rendering
/// </summary>
internal class LineRenderPass : VertexBatch
{
    public LineRenderPass(int vertexArraySize, SharpDX.Direct3D11.Device device, SharpDX.Direct3D11.Effect mainEffect)
        : base(vertexArraySize, device, mainEffect)
    {
    }

    /// <summary>
    /// Builds the layout from the input signature of the first pass of the first technique; the
    /// three elements sit at byte offsets 0, 8 (after the two-float position) and 12 (after the
    /// 4-byte color), which must stay in step with the 16-byte stride returned below.
    /// </summary>
    public override void CreateInputLayout()
    {
        ShaderBytecode signature = null;
        var pass = Effect.GetTechniqueByIndex(0).GetPassByIndex(0);
        var passDescription = pass.Description;
        signature = passDescription.Signature;
        InputLayout = new InputLayout(
            Device,
            signature,
            new[]
                {
                         new InputElement(StringResources.GetString(34506), 0, Format.R32G32_Float, 0, 0), 
                         new InputElement(StringResources.GetString(34547), 0, Format.B8G8R8A8_UNorm, Vector2.SizeInBytes, 0), 
                         new InputElement(StringResources.GetString(34557), 0, Format.R32_Float, Vector2.SizeInBytes + 4, 0)
                });
    }

    public override int VertexStride()
    {
        return Vector2.SizeInBytes + 8; // Because we have 2 floats for position, a packed color and one more float
    }

    /// <summary>
    /// VertexStream must be mapped before the call. Each segment costs six vertices, so a chunk of
    /// VertexCapacity / 6 + 1 points fills the buffer exactly; consecutive chunks advance by
    /// chunkSize - 1, so they share their boundary point and no segment is dropped.
    /// </summary>
    public void AddLineSegments(
       List<Point> vertices,
       List<Point> normals,
       List<uint> codes)
    {            
        int chunkSize = 0;
        int segmentStart = 0;
        if (VertexStream == null)
        {
            throw new System.InvalidOperationException();
        }            

        int segmentsCount = vertices.Count - 1;
        var indicesCount = segmentsCount * 6;
        chunkSize = VertexCapacity / 6 + 1;

        // With VertexCapacity 600 and 251 points, indicesCount starts at 1500; chunks of 101
        // points (600 vertices) start at 0 and 100, leaving 300, and the final call below covers
        // points 200 to 250.
        while (indicesCount > VertexCapacity)
        {
            AddLineQuad(
                vertices,
                normals,
                codes,
                segmentStart,
                chunkSize);

            segmentStart += chunkSize - 1;
            indicesCount -= (chunkSize - 1) * 6;
            // A full chunk fills the buffer by itself, so it is submitted and the buffer remapped
            // before the next chunk is written.
            Flush();
            MapVertexBuffer();
        }

        // The final run is clamped to the list end, so the count passed below is vertices.Count -
        // segmentStart, which covers every remaining point.
        var segmentEnd = Math.Min(segmentStart + chunkSize, vertices.Count);                
        
        var actualSegmentLength = segmentEnd - segmentStart;
                                     
        AddLineQuad(
                vertices,
                normals,
                codes,
                segmentStart,
                actualSegmentLength);                
    }    

    /// <summary>
    /// Writes two triangles for each segment between the line and its normals.
    /// </summary>
    public void AddLineQuad(List<Point> vertices, List<Point> normals, List<uint> codes, int verticesOffset, int verticesCount)
    {
        PointUtil.Line vector = default(PointUtil.Line);
        PointUtil.Line normal = default(PointUtil.Line);

        var renderParams = default(SeriesRenderParams);
        Size size = ViewSize;
        renderParams.ViewportHeight = (float)size.Height;
        renderParams.ViewportWidth = (float)size.Width;
        renderParams.Scalar0 = (float)Math.PI;
        renderParams.Ambient = new Vector4(1f, 1f, 1f, 1f);

        int codesOffset = VertexWriteIndex;
        // A run of verticesCount points has verticesCount - 1 segments at six vertices each; for
        // example, 101 points need 600 vertices.
        var verticesSize = (verticesCount - 1) * 6;

        // Flushing here makes the write index move, so codesOffset is read again after a flush.
        if (RemainingCapacity < verticesSize)
        {
            Flush();
            MapVertexBuffer();
            codesOffset = VertexWriteIndex;
        }

        // Each segment writes triangles (v1, v2, n2) and (n1, n2, v1), where v are the line points
        // and n the matching entries of normals, all tagged with the code of the segment's first
        // point.
        var i = verticesOffset;
        while (i < verticesOffset + verticesCount - 1)
        {
            vector = new PointUtil.Line(vertices[i], vertices[i + 1]);
            normal = new PointUtil.Line(normals[i], normals[i + 1]);

            WriteDoublesAndUInt(vector.X1, vector.Y1, codes[i]);
            WriteDoublesAndUInt(vector.X2, vector.Y2, codes[i]);
            WriteDoublesAndUInt(normal.X2, normal.Y2, codes[i]);
            WriteDoublesAndUInt(normal.X1, normal.Y1, codes[i]);
            WriteDoublesAndUInt(normal.X2, normal.Y2, codes[i]);
            WriteDoublesAndUInt(vector.X1, vector.Y1, codes[i]);

            i++;
        }            

        RenderItems.Add(
            new DrawCall
            {
                technique = ShaderSlot.Slot17,
                topology = PrimitiveTopology.TriangleList,
                vertexOffset = codesOffset,
                vertexCount = verticesSize,
                constants = renderParams,
                FillTexture = null
            });                          
    }        

    /// <summary>
    /// VertexStream must be mapped, and thickness and codes need an entry per point; the loop
    /// writes vertices only when there are at least three points. Point i is pushed sideways by
    /// thickness[i], so each segment becomes a band between the centre line and an offset edge,
    /// with neighbouring edges joined where they meet.
    /// </summary>
    public void AddJoinedLines(List<Point> vertices, List<double> thickness, List<uint> codes)
    {
        if (VertexStream == null)
        {
            throw new System.InvalidOperationException();
        }

        var renderParams = default(SeriesRenderParams);
        Size renderSize = ViewSize;
        renderParams.ViewportHeight = (float)renderSize.Height;
        renderParams.ViewportWidth = (float)renderSize.Width;
        renderParams.Scalar0 = (float)Math.PI;
        renderParams.Ambient = new Vector4(1f, 1f, 1f, 1f);

        int codesOffset = VertexWriteIndex;
        // There are three vertices for the first segment's opening triangle, six per joint and
        // three for the last segment's closing triangle; for 4 points that is 3 + 6 at the first
        // joint and 6 + 3 at the second, 18 = (4 - 2) * 6 + 6.
        int indicesCount = (vertices.Count - 2) * 6 + 6;

        if (RemainingCapacity < indicesCount)
        {
            Flush();
            MapVertexBuffer();
            codesOffset = VertexWriteIndex;
        }

        PointUtil.Line currentSegment = default(PointUtil.Line);
        PointUtil.Line nextSegment = default(PointUtil.Line);
        PointUtil.Line currentVector = default(PointUtil.Line);
        PointUtil.Line nextVector = default(PointUtil.Line);
        // last1 carries the join point from the previous pass, so each later offset edge starts
        // where the previous one ended.
        Point last1 = default(Point);
       
        Point intersection = last1;
        
        for (int i = 0; i < vertices.Count - 2; i++)
        {
            currentSegment = new PointUtil.Line(vertices[i], vertices[i + 1]);                
            currentVector = GetNextLineProjection(currentSegment, thickness[i], thickness[i + 1]);
            nextSegment = new PointUtil.Line(vertices[i + 1], vertices[i + 2]);
            nextVector = GetNextLineProjection(nextSegment, thickness[i + 1], thickness[i + 2]);

            // When the offset edges meet, both are cut or extended to the meeting point; otherwise
            // the next pass starts from the unmodified start of the next offset edge.
            bool converges = GetIntersectionPointOfLineSegments(currentVector, nextVector, out intersection);

            if (converges)
            {
                currentVector.X2 = intersection.X;
                currentVector.Y2 = intersection.Y;
                nextVector.X1 = intersection.X;
                nextVector.Y1 = intersection.Y;
            }
            else
            {                                        
                intersection.X = nextVector.X1;
                intersection.Y = nextVector.Y1;
            }
            if (i != 0)
            {
                currentVector.X1 = last1.X;
                currentVector.Y1 = last1.Y;
            }
            // Only the first segment gets the triangle from its offset start to its centre
            // segment; later segments begin at the previous join point.
            if (i == 0)
            {
                WriteDoublesAndUInt(currentVector.X1, currentVector.Y1, codes[i]);
                WriteDoublesAndUInt(currentSegment.X1, currentSegment.Y1, codes[i]);
                WriteDoublesAndUInt(currentSegment.X2, currentSegment.Y2, codes[i]);
            }
            // Writes the triangle (offset start, join point, shared centre point) with the current
            // code, then (shared centre point, next centre end, next offset start) with the next
            // point's code.
            WriteDoublesAndUInt(currentVector.X1, currentVector.Y1, codes[i]);
            WriteDoublesAndUInt(currentVector.X2, currentVector.Y2, codes[i]);
            WriteDoublesAndUInt(currentSegment.X2, currentSegment.Y2, codes[i]);
            WriteDoublesAndUInt(nextSegment.X1, nextSegment.Y1, codes[i + 1]);
            WriteDoublesAndUInt(nextSegment.X2, nextSegment.Y2, codes[i + 1]);
            WriteDoublesAndUInt(nextVector.X1, nextVector.Y1, codes[i + 1]);

            // After the last joint, the final segment's band is closed with the triangle from its
            // join point to its offset end and centre end.
            if (i + 3 == vertices.Count)
            {
                WriteDoublesAndUInt(nextVector.X1, nextVector.Y1, codes[i + 1]);
                WriteDoublesAndUInt(nextVector.X2, nextVector.Y2, codes[i + 1]);
                WriteDoublesAndUInt(nextSegment.X2, nextSegment.Y2, codes[i + 1]);
            }

            last1 = intersection;
        }

        RenderItems.Add(
            new DrawCall
            {
                technique = ShaderSlot.Slot17,
                topology = PrimitiveTopology.TriangleList,
                vertexOffset = codesOffset,
                vertexCount = indicesCount,
                constants = renderParams,
                FillTexture = null
            });
    }

    /// <summary>
    /// Adds two points on given sides of original line to make adjacency list of line segment
    /// </summary>
    /// <param name="vector"></param>
    /// <param name="thickness1"></param>
    /// <param name="thickness2"></param>
    /// <returns></returns>
    private PointUtil.Line GetNextLineProjection(PointUtil.Line vector, double thickness1, double thickness2)
    {
        // The left-hand perpendicular (-dy, dx) is normalised, so each end moves exactly its
        // thickness; for (0,0)-(10,0) with thicknesses 2 and 3, the result is (0,2)-(10,3), and a
        // negative thickness moves to the other side.
        Vector2 dir = new Vector2((float)(vector.X2 - vector.X1), (float)(vector.Y2 - vector.Y1));
        Vector2 normal = new Vector2(-dir.Y, dir.X);           
        normal.Normalize();           

        PointUtil.Line result = default(PointUtil.Line);

        result.X1 = vector.X1 + normal.X * thickness1;
        result.Y1 = vector.Y1 + normal.Y * thickness1;

        result.X2 = vector.X2 + normal.X* thickness2;
        result.Y2 = vector.Y2 + normal.Y* thickness2 ;

        return result;
    }

    /// <summary>
    /// Gets the intersection point of two lines including the extended lines they define.
    /// </summary>
    /// <param name="a">The first line.</param>
    /// <param name="b">The second line.</param>
    /// <param name="intersection">The intersection.</param>
    /// <returns><c>true</c> if the intersection has a value, <c>false</c> otherwise.</returns>
    private bool GetIntersectionPointOfLineSegments(PointUtil.Line a, PointUtil.Line b, out Point intersection)
    {
        double ax = a.X1;
        double ay = a.Y1; 
        
        double ax1 = a.X2;
        double ay1 = a.Y2; 
        
        double bx = b.X1; 
        double by = b.Y1; 
        
        double bx1 = b.X2;
        double by1 = b.Y2;
      
        double xa = ax1 - ax;
        double ya = ay1 - ay;
        double xb = bx1 - bx;
        double yb = by1 - by;

        // The cross product of the two direction vectors is zero for parallel lines; for a
        // (0,0)-(10,0) and b (0,2)-(10,2) it is 10 * 0 - 0 * 10 = 0, so no point is produced.
        if (Math.Abs(xa * yb - ya * xb) < Double.Epsilon)
        {
            intersection = new Point();
            return false; // lines are parallel, converging is not possible
        }

        double d = xa * by - xb * ay;
        double e = by * ax - ay * bx;
        double f = ya * bx - yb * ax;

        if (d == 0)
        {
            intersection = new Point();
            return false;
        }


        bool result = false;

        double divider =  (f + bx * d), opDivider = (by1 * d + e); 
        // A point is produced only when both denominators lie strictly between 0.0000001 and
        // 1000000000; it is b's start moved along a's direction by e / d.
        if (divider > 0.0000001 && divider < 1000000000 && opDivider >0.0000001 && opDivider < 1000000000)
        {
            intersection = new Point(bx + (ax1 - ax) * e / d,  by + (ay1 - ay) * e / d );
            result = true;
        }
        else
        {
            intersection = new Point();

            // In this branch, b's start is passed through PointUtil.MinMax against a's x and y
            // ranges, and the result reports whether b's start lies nearer that point than b's end
            // does.
            bx = PointUtil.MinMax(b.X1, ax, ax1);
            by = PointUtil.MinMax(b.Y1, ay, ay1);

            result = PointUtil.GetDist(bx, by, b.X1, b.Y1) < PointUtil.GetDist(bx, by, b.X2, b.Y2);

        }
        return result;
    }
}
