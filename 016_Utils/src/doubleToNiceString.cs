/*
 * Formats a double as a short string with a chosen number of significant digits, in fixed notation
 * for moderate magnitudes and exponent notation otherwise. The static constructor builds one
 * invariant-culture number format that every call shares. Each value is first rounded through a
 * standard G or E format and parsed back. The fixed path then rewrites the rounded value with
 * twenty decimals and trims zeros. The exponent path builds a custom pattern from the shape of the
 * rounded string.
 */
using System;

namespace Utils
{
    public static class doubleToNiceString
    {

        public static System.Globalization.NumberFormatInfo nfi;
        public static System.Globalization.CultureInfo dataWriterCI;
        public static System.Globalization.NumberStyles numberStyle;
        /// <summary>
        /// The cultures are cloned because the invariant culture is read-only, and only a clone's
        /// NumberFormat can be changed.
        /// </summary>
        static doubleToNiceString()
        {
            dataWriterCI = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.InvariantCulture.Clone();
            nfi = ((System.Globalization.CultureInfo)System.Globalization.CultureInfo.InvariantCulture.Clone()).NumberFormat;
            // With no group separator, N20 output holds only digits, a sign and the point, which
            // the character counting below assumes.
            nfi.NumberGroupSeparator = "";
            nfi.NumberDecimalDigits = 4;
            nfi.NumberDecimalSeparator = ".";
            numberStyle = System.Globalization.NumberStyles.Float;
        }

        public static string ToNiceString(this double value, int significantDigits, bool doNotRemoveTrailingZeroes = false)
        {
            if(double.IsNaN(value))
            {
                return "NaN";
            }

            string format = "G";

            // We resort to exponent format if we are at double.MaxValue or double.MinValue.

            // Also resort to exponent format whenever value is greater than abs 99999 or less than abs 0.001

            bool nearDblMax = (value == Double.MaxValue || value == Double.MinValue);

            if(nearDblMax)
            {
                // For example, double.MaxValue with 4 digits uses "E3", one digit before the point
                // and three after, giving 1.798E+308.
                return value.ToString("E" + (significantDigits - 1), nfi);
            }
            else
            {
                // Zero stays in G format even though its magnitude is below 0.001.
                if((Math.Abs(value) > 99999 || Math.Abs(value) < 0.001) && Math.Abs(value) != 0)
                {
                    format = "E";
                }
            }

            string unchangedFormat = format + significantDigits.ToString();
            string recalculated = value.ToString(unchangedFormat, nfi);
            double recalcdValue;

            // The rounded text is parsed back so that the fixed path expands the rounded value
            // rather than the original.
            bool parsed = double.TryParse(recalculated, numberStyle, dataWriterCI, out recalcdValue);

            if(!parsed)
            {
                return "NaN";
            }

            if(format == "G")
            {
                // N20 always writes a point followed by twenty decimals, so decimalPos below is
                // always found.
                string doubleString = recalcdValue.ToString("N20", nfi);

                // Count the trailing zeroes after the decimal point that can be removed
                int decimalPos = doubleString.IndexOf(".");

                int zeroes = 0;
                for(int i = doubleString.Length - 1; i > decimalPos; i--)
                {
                    if(doubleString[i] != '0')
                    {
                        break;
                    }

                    zeroes++;
                }

                // Counts the '-', '0' and '.' characters that come before the first nonzero digit.
                int preceedingZeroes = 0;
                for(int i = 0; i < doubleString.Length; i++)
                {
                    if(doubleString[i] != '0' && doubleString[i] != '-' && doubleString[i] != '.')
                    {
                        break;
                    }

                    preceedingZeroes++;
                }

                if(zeroes == 20)
                {
                    // All decimals are zero, so drop the decimal point as well
                    zeroes++; 
                }

                int finalLength = doubleString.Length - zeroes;
                string truncated = doubleString.Substring(0, finalLength);

                int isNegativeNumber = (recalculated[0] == '-') ? 1 : 0;
                // This is 1 when the integer part, sign included, is shorter than
                // significantDigits plus the sign, so the point falls inside the kept digits.
                int hasUnderMag = (decimalPos == -1 || decimalPos + 1 > significantDigits + isNegativeNumber) ? 0 : 1;

                // Adds one for the decimal point when it lies within the digits and no leading
                // zero already covers it.
                if(preceedingZeroes == 0 || (isNegativeNumber == 1 && preceedingZeroes == 1))
                {
                    if(hasUnderMag == 1)
                    {
                        preceedingZeroes++;
                    }
                }

                // Only a zero value gets here, because its whole N20 string is zeros and a point.
                if(preceedingZeroes >= doubleString.Length )
                {
                    preceedingZeroes = hasUnderMag + isNegativeNumber;
                }

                // For example, 1.5 with 4 digits trims to "1.5" (length 3); preceedingZeroes
                // becomes 1, and 3 < 5 returns "1.500".
                if(doNotRemoveTrailingZeroes) 
                {
                    if(finalLength < significantDigits + preceedingZeroes)
                    {
                        return doubleString.Substring(0, significantDigits + preceedingZeroes);
                    }
                }

                return truncated;
            }

            // Else E format
            else
            {
                string formatter = "";
                int hasNeg = (recalculated[0] == '-') ? 1 : 0;

                int nlZeroes = ((recalculated.IndexOf(".") == -1) ? 0 : 1);

                // Walks the sign, the leading digit, the point and significantDigits minus one
                // decimals, turning each digit into a placeholder.
                for(int i = 0; i < significantDigits + nlZeroes + hasNeg; i++)
                {
                    if(recalculated[i] == '.') 
                    {
                        formatter += ".";
                        continue;
                    }
                    else if(recalculated[i] == '-')
                    {
                        continue;
                    }
                    else
                    {
                        formatter += doNotRemoveTrailingZeroes ? "0" : "#";
                    }
                }

                // "E-0" writes at least one exponent digit, with a sign only when the exponent is
                // negative.
                formatter += "E-0";

                // For example, 123456 with 4 digits rounds to "1.2346E+005", builds "#.###E-0" and
                // returns "1.235E5".
                return value.ToString(formatter, nfi);

            }


        }
    }
}
