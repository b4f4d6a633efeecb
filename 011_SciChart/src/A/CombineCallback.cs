/*
 * Declares a delegate that takes a position, an array of data objects and an array of float
 * weights, and returns an object.
 */
namespace A
{
    delegate object CombineCallback(UOC position, object[] data, float[] weights);
}
