/*
 * Declares a context-menu service for the spreadsheet control. One call shows the menu and returns
 * a bool, and the other returns its BarManagerMenuController.
 */
using System.Windows;
using DevExpress.Xpf.Bars;

namespace DevExpress.Xpf.Spreadsheet.Services {
	#region ISpreadsheetContextMenuService
	public interface ISpreadsheetContextMenuService {
		bool ShowContextMenu(SpreadsheetControl control);
		BarManagerMenuController GetMenuController(SpreadsheetControl control);
	}
	#endregion
} 
