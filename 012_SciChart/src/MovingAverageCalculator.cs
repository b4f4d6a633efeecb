/// <summary>
/// Averages a contiguous window of an array and gives NaN instead of throwing when the window is
/// empty or falls outside the array.
/// </summary>
internal static class MovingAverageCalculator
{
    public static double Average(double[] values, int startIndex, int count)
    {
        double sum = double.NaN;
        int endIndex = startIndex + count;

        if (count <= 0 || values.Length == 0 || startIndex < 0 || endIndex > values.Length || startIndex >= endIndex)
        {
            return sum / count;
        }

        sum = 0d;
        for (int i = startIndex; i < endIndex; i++)
        {
            sum += values[i];
        }

        return sum / count;
    }
}
