/*
 * Pairs a contour point's UOC position with an arbitrary data object.
 */
namespace A
{
    struct ContourVertex
    {
        public UOC Position;
        public object Data;
    }
}
