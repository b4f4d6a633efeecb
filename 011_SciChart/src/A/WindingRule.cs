/*
 * Lists five winding rules; FillPolygon passes NonZero when tessellating its contour.
 */
namespace A
{
    enum WindingRule : int
    {
        EvenOdd = 0,
        NonZero,
        Positive,
        Negative,
        AbsGeqTwo,
    }
}
