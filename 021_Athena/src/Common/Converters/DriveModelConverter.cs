/*
 * Multi-value binding converter that builds a drive label from a model code and a path number.
 * values[0] picks a fixed model prefix and values[1] is appended after a dash. One-way only,
 * because ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Data;

namespace Athena.Common.Converters
{

    public class DriveModelConverter : IMultiValueConverter
    {

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                var builder = new StringBuilder();
                // Both casts need boxed short values or null; any other type, such as a boxed int,
                // throws, and the catch turns that into an empty string.
                var model = (short?)values[0];
                var path = (short?)values[1];
                if (model == null || path == null)
                {
                    return builder.ToString();
                }
                // Codes 0 to 5 each map to a prefix; other codes add no prefix. Model 2 with path
                // 3 gives "L90D-3", while model 9 with path 3 gives just "-3".
                if (model == 0)
                {
                    builder.Append("L70D");
                }
                else if (model == 1)
                {
                    builder.Append("L80D");
                }
                else if (model == 2)
                {
                    builder.Append("L90D");
                }
                else if (model == 3)
                {
                    builder.Append("L110D");
                }
                else if (model == 4)
                {
                    builder.Append("L142D");
                }
                else if (model == 5)
                {
                    builder.Append("L170D");
                }
                builder.Append('-');
                builder.Append(path);
                return builder.ToString();


            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

   
}
