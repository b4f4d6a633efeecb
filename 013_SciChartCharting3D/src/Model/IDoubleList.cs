/*
 * Read-only, indexed list of doubles that can write its values in bulk into an array the caller
 * supplies.
 */
namespace SciChart.Charting3D.Model
{
    public interface IDoubleList
    {
        int Count { get; }

        double this[int index] { get; }

        void GetAsDoubles(double[] outputArray);
    }
}
