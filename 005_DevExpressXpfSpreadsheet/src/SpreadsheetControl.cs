using System.Windows.Controls;

namespace DevExpress.Xpf.Spreadsheet {
	/// <summary>
	/// The spreadsheet control that the context menu service serves.
	/// </summary>
	public partial class SpreadsheetControl : Control {
	}
}
