/*
 * Formats an int by converting it to double and passing all arguments to the double formatter.
 */
namespace Utils
{
    public static class intToNiceString
    {
        public static string ToNiceString(this int value, int significantDigits, bool doNotRemoveTrailingZeroes = false)
        {
            return doubleToNiceString.ToNiceString(value, significantDigits, doNotRemoveTrailingZeroes);
        }
    }
}
