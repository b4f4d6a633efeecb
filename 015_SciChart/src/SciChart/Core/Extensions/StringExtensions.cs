/*
 * Extension form of string.IsNullOrEmpty: true for null and for zero-length text.
 */
namespace SciChart.Core.Extensions
{
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string text)
        {
            return string.IsNullOrEmpty(text);
        }
    }
}
