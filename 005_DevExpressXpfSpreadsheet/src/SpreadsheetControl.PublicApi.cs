/*
 * Declares public spreadsheet types: a delegate for custom cell edit events and enums for menu
 * kinds, pivot field list start positions and element visibility.
 */
using System.Windows;
using DevExpress.Utils;
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.Spreadsheet {
	#region SpreadsheetCustomCellEditEventHandler
	public delegate void SpreadsheetCustomCellEditEventHandler(object sender, SpreadsheetCustomCellEditEventArgs e);
	#endregion

	#region enum SpreadsheetMenuType
	/// <summary>
	/// DXToolboxBrowsable(false) keeps this enum out of the designer toolbox.
	/// </summary>
	[DXToolboxBrowsable(false)]
	public enum SpreadsheetMenuType {
		ColumnHeading,
		RowHeading,
		SelectAllButton,
		SheetTab,
		Picture,
		Chart,
		DrawingObjects,
		Cell,
		AutoFilter,
		PivotTable,
		PivotTableAutoFilter
	}
	#endregion

	#region enum SpreadsheetPivotTableFieldListStartPosition
	/// <summary>
	/// Manual and Center each come in two forms, one relative to the screen and one relative to the
	/// spreadsheet control.
	/// </summary>
	public enum SpreadsheetPivotTableFieldListStartPosition {
		ManualScreen,
		ManualSpreadsheetControl,
		CenterScreen,
		CenterSpreadsheetControl
	}
	#endregion

	#region enum SpreadsheetElementVisibility
	/// <summary>
	/// Default is the zero value, so an unset field reads as Default rather than Visible or Hidden.
	/// </summary>
	public enum SpreadsheetElementVisibility { 
		Default,
		Visible,
		Hidden
	}
	#endregion
} 
