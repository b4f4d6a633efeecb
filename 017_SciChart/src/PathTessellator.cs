/*
 * Splits a simple polygon outline into triangles by ear clipping. SetPoints stores the outline,
 * and SetOptions rebuilds the triangle list from it; Indices copies that list out and
 * TriangleCount reads its size. Points must be set before SetOptions, and each SetOptions call
 * clears the earlier triangles. The working ring of point indices is turned counter-clockwise
 * first. Ears are then cut from it until three vertices remain, and those three form the last
 * triangle.
 */
using System.Collections.Generic;

/// <summary>
/// Cuts a simple polygon, given by its outline points in either winding, into triangles by
/// clipping ears. Indices holds three point indices per triangle.
/// </summary>
internal sealed class PathTessellator
{
    /// <summary>
    /// Starts empty, so calling SetOptions before SetPoints leaves no triangles: Area gives 0, the
    /// loop is skipped and no final triangle is added.
    /// </summary>
    private PathVertex[] points = new PathVertex[0];
    /// <summary>
    /// Holds indices into the array given to SetPoints, three per triangle, and is cleared at the
    /// start of each SetOptions.
    /// </summary>
    private readonly List<int> indices = new List<int>();

    public PathVertex[] Points
    {
        get { return points; }
    }

    public int[] Indices
    {
        // ToArray returns a new array on every read, so changing it does not touch the stored
        // triangles.
        get { return indices.ToArray(); }
    }

    public int TriangleCount
    {
        get { return indices.Count / 3; }
    }

    public void SetPoints(PathVertex[] outline)
    {
        // Keeps the caller's array itself, so later changes to its positions affect the next
        // SetOptions.
        points = outline;
    }

    /// <summary>
    /// Triangulates the points; only triangle lists of screen points, three indices each, are
    /// made.
    /// </summary>
    public void SetOptions(PrimitiveTopology topology, VertexLayout layout, int indicesPerPrimitive)
    {
        indices.Clear();
        List<int> remaining = new List<int>();
        for (int i = 0; i < points.Length; i++)
        {
            remaining.Add(i);
        }

        // The outline is walked counter-clockwise (positive area); a clockwise one is reversed.
        if (Area(remaining) < 0)
        {
            remaining.Reverse();
        }

        // Caps the loop at n squared steps, so a ring in which no ear is found still ends. Any
        // vertices left over then get no triangle.
        int guard = remaining.Count * remaining.Count;
        int index = 0;
        while (remaining.Count > 3 && guard-- > 0)
        {
            int count = remaining.Count;
            // a, b and c are the previous, current and next ring vertices. With index 0 and a ring
            // of 5, a is ring[4], b is ring[0] and c is ring[1].
            int a = remaining[(index + count - 1) % count];
            int b = remaining[index % count];
            int c = remaining[(index + 1) % count];
            if (IsEar(a, b, c, remaining))
            {
                indices.Add(a);
                indices.Add(b);
                indices.Add(c);
                // Cuts b out of the ring, which moves the old c to position index, so c is tested
                // next with a as its new neighbour.
                remaining.RemoveAt(index % count);
            }
            else
            {
                index++;
            }

            // Keeps index inside the smaller ring after a removal, and wraps it to 0 after the
            // last vertex.
            index %= remaining.Count;
        }

        if (remaining.Count == 3)
        {
            indices.AddRange(remaining);
        }
    }

    /// <summary>
    /// Shoelace sum: for (0,0), (1,0), (0,1) the terms are 0, 1 and 0, giving an area of 0.5, which
    /// is positive for this counter-clockwise order.
    /// </summary>
    private double Area(List<int> ring)
    {
        double area = 0;
        for (int i = 0; i < ring.Count; i++)
        {
            PathVertexData p = points[ring[i]].Position;
            PathVertexData q = points[ring[(i + 1) % ring.Count]].Position;
            area += (double)p.X * q.Y - (double)q.X * p.Y;
        }

        return area / 2;
    }

    /// <summary>
    /// Gives twice the signed area of the triangle. For a (0,0), b (1,0), c (0,1) it gives 1, which
    /// is positive because c lies left of a→b.
    /// </summary>
    private static double Cross(PathVertexData a, PathVertexData b, PathVertexData c)
    {
        return ((double)b.X - a.X) * ((double)c.Y - a.Y) - ((double)b.Y - a.Y) * ((double)c.X - a.X);
    }

    private bool IsEar(int a, int b, int c, List<int> ring)
    {
        PathVertexData pa = points[a].Position, pb = points[b].Position, pc = points[c].Position;
        // A zero or negative value means a reflex or collinear corner, so it is not cut.
        if (Cross(pa, pb, pc) <= 0)
        {
            return false;
        }

        foreach (int other in ring)
        {
            if (other == a || other == b || other == c)
            {
                continue;
            }

            PathVertexData p = points[other].Position;
            // Using >= makes a point on an edge block the ear too. This includes another vertex at
            // the same position as a, b or c.
            if (Cross(pa, pb, p) >= 0 && Cross(pb, pc, p) >= 0 && Cross(pc, pa, p) >= 0)
            {
                return false;
            }
        }

        return true;
    }
}
