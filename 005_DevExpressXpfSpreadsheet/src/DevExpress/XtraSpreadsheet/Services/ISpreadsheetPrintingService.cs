/*
 * Declares a printing service with two ways to show a print preview for a spreadsheet control.
 */
using System.Windows;
using DevExpress.Xpf.Bars;
using DevExpress.XtraSpreadsheet;

namespace DevExpress.XtraSpreadsheet.Services {
	public interface ISpreadsheetPrintingService {
		void ShowPrintPreview(DevExpress.XtraSpreadsheet.ISpreadsheetControl control);
		/// <summary>
		/// Ribbon variant of the preview, with the same control argument.
		/// </summary>
		void ShowRibbonPrintPreview(DevExpress.XtraSpreadsheet.ISpreadsheetControl control);
	}
}
