/*
 * Formats a float by widening it to double and passing all arguments to the double formatter.
 */
namespace Utils
{
    public static class floatToNiceString
    {
        public static string ToNiceString(this float value, int significantDigits, bool doNotRemoveTrailingZeroes = false)
        {
           return doubleToNiceString.ToNiceString(value, significantDigits, doNotRemoveTrailingZeroes);
        }
    }
}
