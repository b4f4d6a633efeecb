using System;

namespace DevExpress.Xpf.Spreadsheet {
	/// <summary>
	/// Details of a custom cell edit, passed to SpreadsheetCustomCellEditEventHandler.
	/// </summary>
	public class SpreadsheetCustomCellEditEventArgs : EventArgs {
	}
}
