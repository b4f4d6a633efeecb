namespace SciChart.Charting3D.Extensions
{
    internal static class Vector3Extensions
    {
        /// <summary>
        /// Whether the vector is one of the axis unit vectors: one component is 1, the others 0.
        /// </summary>
        internal static bool IsAxisUnitVector(this Vector3 vector)
        {
            var ones = 0;
            foreach (var component in new[] { vector.X, vector.Y, vector.Z })
            {
                if (component == 1f)
                {
                    ones++;
                }
                else if (component != 0f)
                {
                    return false;
                }
            }

            return ones == 1;
        }
    }
}
