/*
 * One-way value converter that maps a license type to one of three brush properties, so license
 * status can be shown as OK, warning or error. Converting back is not supported.
 */
using static Quasalia.Licensing.Core.Decoder;
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace SciChart.LicensingWizard.Pages
{
    public class LicenseTypeColorConverter : IValueConverter
    {
        public Brush OkBrush { get; set; }

        public Brush ErrorBrush { get; set; }

        public Brush WarningBrush { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {            
            // The direct cast throws if the bound value is null or is not a LicenseType.
            var type = (LicenseType)value;
            switch (type)
            {
                case LicenseType.Trial:
                case LicenseType.Professional:
                    return OkBrush;
                case LicenseType.MaintenanceExpired:
                case LicenseType.TrialExpired:
                case LicenseType.Blacklisted:
                    return ErrorBrush;
                case LicenseType.DeveloperOnly:
                    return WarningBrush;
                // Any license type not listed above throws, so a new enum member needs a case here
                // before it can be bound.
                default:
                    throw new Exception("Unknown LicenseType: " + type);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
