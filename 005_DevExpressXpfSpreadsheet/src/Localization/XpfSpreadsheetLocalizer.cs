using System.Collections.Generic;

namespace DevExpress.Xpf.Spreadsheet.Localization {
	public enum SpreadsheetControlStringId {
		Caption_NameManagerFormCloseButton
	}
	/// <summary>
	/// The spreadsheet control's user interface strings, looked up by id.
	/// </summary>
	public static class XpfSpreadsheetLocalizer {
		static readonly Dictionary<SpreadsheetControlStringId, string> strings = new Dictionary<SpreadsheetControlStringId, string> {
			{ SpreadsheetControlStringId.Caption_NameManagerFormCloseButton, "Close" }
		};
		public static string GetString(SpreadsheetControlStringId id) {
			return strings[id];
		}
	}
}
