/*
 * Names three output element kinds; FillPolygon passes Polygons to the HPC call.
 */
namespace A
{
    enum ElementType : int
    {
        Polygons = 0,
        ConnectedPolygons = 1,
        BoundaryContours = 2
    }
}
