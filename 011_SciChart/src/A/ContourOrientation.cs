/*
 * Lists three contour orientations: original order, clockwise and counter-clockwise.
 */
namespace A
{
    enum ContourOrientation : int
    {
        Original = 0,
        Clockwise = 1,
        CounterClockwise = 2
    }
}
