// Stand-in for the control suite's office layer: measurement units with their abbreviations,
// its string localizer and the editor width measurer, with only the members the spreadsheet
// dialogs use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Office.Localization;

namespace DevExpress.Office.Localization {
	public enum OfficeStringId {
		Caption_UnitInches,
		Caption_UnitCentimeters,
		Caption_UnitMillimeters,
		Caption_UnitPoints
	}
	public static class OfficeLocalizer {
		static readonly Dictionary<OfficeStringId, string> strings = new Dictionary<OfficeStringId, string> {
			{ OfficeStringId.Caption_UnitInches, "\"" },
			{ OfficeStringId.Caption_UnitCentimeters, " cm" },
			{ OfficeStringId.Caption_UnitMillimeters, " mm" },
			{ OfficeStringId.Caption_UnitPoints, " pt" }
		};
		public static string GetString(OfficeStringId id) {
			return strings[id];
		}
	}
}

namespace DevExpress.Office.Design.Internal {
	public enum MeasurementUnit {
		Inch,
		Centimeter,
		Millimeter,
		Point
	}
	public static class UIUnit {
		public static readonly Dictionary<MeasurementUnit, OfficeStringId> UnitAbbreviationDictionary = new Dictionary<MeasurementUnit, OfficeStringId> {
			{ MeasurementUnit.Inch, OfficeStringId.Caption_UnitInches },
			{ MeasurementUnit.Centimeter, OfficeStringId.Caption_UnitCentimeters },
			{ MeasurementUnit.Millimeter, OfficeStringId.Caption_UnitMillimeters },
			{ MeasurementUnit.Point, OfficeStringId.Caption_UnitPoints }
		};
	}
}

namespace DevExpress.Office.Internal {
	public static class WidthMeasurer {
		// room for the editor's drop-down button beside the text
		const double ButtonWidth = 24;
		/// <summary>
		/// Sets the editor's MinWidth so that the widest item's text fits in its font.
		/// </summary>
		public static void SetDesiredWidth(Control editor, IEnumerable items) {
			Typeface typeface = new Typeface(editor.FontFamily, editor.FontStyle, editor.FontWeight, editor.FontStretch);
			double pixelsPerDip = VisualTreeHelper.GetDpi(editor).PixelsPerDip;
			double widest = 0;
			foreach (object item in items) {
				FormattedText text = new FormattedText(Convert.ToString(item, CultureInfo.CurrentCulture), CultureInfo.CurrentUICulture,
					editor.FlowDirection, typeface, editor.FontSize, Brushes.Black, pixelsPerDip);
				widest = Math.Max(widest, text.WidthIncludingTrailingWhitespace);
			}
			editor.MinWidth = widest + editor.Padding.Left + editor.Padding.Right + ButtonWidth;
		}
	}
}
