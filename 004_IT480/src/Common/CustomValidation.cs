/*
 * Checks the text of settings fields against limits that the view model puts into the validation
 * context's items. Each rule returns ValidationResult.Success or a result that carries a resource
 * message. The typed rules run in a fixed order: first IsEnabled, then MatchesPattern, then the
 * parse, and for doubles HasPrecision, and last the range check. The helpers hold no state, so
 * each call depends only on the text and the context it is given.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using IT_480.Properties;

namespace IT_480.Common
{
    /// <summary>
    /// The [CustomValidation] rules of the settings screens. The view model passes the limits in
    /// the validation context's items: "max", "min", "regx" (a pattern the text must match; for a
    /// date and time it is the time after the date), "precision" (decimals allowed), "isEnable"
    /// (false skips the check, for an input that is switched off) and "isAbsolute" (a date and
    /// time, or a time elapsed since 0001-01-01).
    /// </summary>
    public static class CustomValidation
    {
        /// <summary>Refuses text with a comma; the message is the attribute's own.</summary>
        public static ValidationResult ValidateInvalidComma(string value, ValidationContext context)
        {
            return value != null && value.Contains(",") ? new ValidationResult(null) : ValidationResult.Success;
        }

        public static ValidationResult ValidateInvalidFileNameChars(string value, ValidationContext context)
        {
            // A null or empty name passes, because only characters that
            // Path.GetInvalidFileNameChars lists are refused.
            return value != null && value.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0
                ? new ValidationResult(Resources.ErrMsgInvalidFileName)
                : ValidationResult.Success;
        }

        public static ValidationResult ValidateValueIntType(string value, ValidationContext context)
        {
            // When "isEnable" is false, no check is made at all, so a switched-off input never
            // shows an error, whatever it holds.
            if (!IsEnabled(context))
            {
                return ValidationResult.Success;
            }

            int number;
            // MatchesPattern refuses null before the parse runs. NumberStyles.Integer with the
            // invariant culture accepts a leading sign and surrounding white space, but refuses
            // thousands separators and decimals.
            if (!MatchesPattern(value, context) || !int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                return new ValidationResult(Resources.ErrMsgValueInvalid);
            }

            // The int is widened to double so that it can share CheckRange. With min 0 and max
            // 100, the text "150" parses but fails with a message that shows both bounds.
            return CheckRange(number, context);
        }

        public static ValidationResult ValidateValueDoubleType(string value, ValidationContext context)
        {
            if (!IsEnabled(context))
            {
                return ValidationResult.Success;
            }

            double number;
            // The order matters: HasPrecision calls value.IndexOf, and it is reached only after
            // MatchesPattern has refused null. With precision 2, "1.234" has its period at index
            // 1, so 5 - 1 - 1 = 3 decimals, which is more than 2 and fails.
            if (!MatchesPattern(value, context) || !Utility.TryParseInvariant(value, out number) || !HasPrecision(value, context))
            {
                return new ValidationResult(Resources.ErrMsgValueInvalid);
            }

            return CheckRange(number, context);
        }

        public static ValidationResult ValidateValueDateTimeType(string value, ValidationContext context)
        {
            if (!IsEnabled(context))
            {
                return ValidationResult.Success;
            }

            DateTime time;
            // Only the text after the first space goes to the "regx" pattern. Text without a space
            // is refused at once, while the whole text is still parsed as the date and time.
            int space = value == null ? -1 : value.IndexOf(' ');
            if (space < 0 || !MatchesPattern(value.Substring(space + 1), context) || !DateTime.TryParse(value, out time))
            {
                return new ValidationResult(Resources.ErrMsgValueInvalid);
            }

            object min, max;
            // A bound that is missing from the items leaves that side open, at DateTime.MinValue
            // or DateTime.MaxValue. Both bounds are inclusive.
            DateTime from = context.Items.TryGetValue("min", out min) ? Convert.ToDateTime(min) : DateTime.MinValue;
            DateTime to = context.Items.TryGetValue("max", out max) ? Convert.ToDateTime(max) : DateTime.MaxValue;
            if (time >= from && time <= to)
            {
                return ValidationResult.Success;
            }

            object absolute;
            // When "isAbsolute" is missing, it counts as true. When it is false, the bounds are
            // shown as TimeSpans measured from DateTime.MinValue, so a max 90 minutes after
            // MinValue prints as 01:30:00.
            bool isAbsolute = !context.Items.TryGetValue("isAbsolute", out absolute) || Convert.ToBoolean(absolute);
            return isAbsolute
                ? new ValidationResult(string.Format(Resources.ErrMsgValueRange, from, to))
                : new ValidationResult(string.Format(Resources.ErrMsgValueRange, from - DateTime.MinValue, to - DateTime.MinValue));
        }

        private static bool IsEnabled(ValidationContext context)
        {
            object enable;
            // A missing "isEnable" means the check runs, so only an explicit false switches it
            // off.
            return !context.Items.TryGetValue("isEnable", out enable) || Convert.ToBoolean(enable);
        }

        private static bool MatchesPattern(string value, ValidationContext context)
        {
            object pattern;
            // With no "regx" item, any non-null text passes. Regex.IsMatch finds a match anywhere
            // in the text unless the pattern itself is anchored.
            return value != null && (!context.Items.TryGetValue("regx", out pattern) || Regex.IsMatch(value, (string)pattern));
        }

        private static bool HasPrecision(string value, ValidationContext context)
        {
            object precision;
            // Only the digits after the first period are counted. Text with no period, or a
            // context with no "precision" item, passes this step.
            int point = value.IndexOf('.');
            return point < 0 || !context.Items.TryGetValue("precision", out precision) || value.Length - point - 1 <= Convert.ToInt32(precision);
        }

        private static ValidationResult CheckRange(double number, ValidationContext context)
        {
            object min, max;
            // The bounds are converted with the invariant culture, and a missing side defaults to
            // the extreme double values. The test is inclusive at both ends.
            double low = context.Items.TryGetValue("min", out min) ? Convert.ToDouble(min, CultureInfo.InvariantCulture) : double.MinValue;
            double high = context.Items.TryGetValue("max", out max) ? Convert.ToDouble(max, CultureInfo.InvariantCulture) : double.MaxValue;
            return number >= low && number <= high
                ? ValidationResult.Success
                : new ValidationResult(string.Format(Resources.ErrMsgValueRange, low, high));
        }
    }
}
