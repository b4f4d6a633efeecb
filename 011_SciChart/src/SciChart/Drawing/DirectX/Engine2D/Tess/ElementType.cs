namespace SciChart.Drawing.DirectX.Engine2D.Tess
{
    /// <summary>
    /// Selects the shape of the tessellator output.
    /// </summary>
    internal enum ElementType
    {
        Polygons,            // a list of convex polygons		
        ConnectedPolygons,  // same as POLYGONS, but with extra edges between adjacent polygons, which is better for morphological operations
        BoundaryContours     // a list of unconnected contours of edges that form the boundaries of the tesselated objects		
    }
}
