/*
 * A name-manager dialog built as an OK/Cancel dialog that overrides button visibility after the
 * base setup, then relabels Cancel with a localized close caption once its template is applied.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Spreadsheet.Internal;
using DevExpress.Xpf.Spreadsheet.Localization;
using DevExpress.Xpf.Spreadsheet.Native;
namespace DevExpress.Xpf.Spreadsheet.Forms {
	public class NameManagerDXDialog : CustomDXDialog {
		public NameManagerDXDialog(string title) :
			base(title, DialogButtons.OkCancel) {
		}
		protected override void ApplyDialogButtonProperty() {
			base.ApplyDialogButtonProperty();
			// Runs after the base call, so these visibilities replace whatever the base set.
			SetButtonVisibilities(false, true, false, false, false);
		}
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			// The base call comes first so that CancelButton can come from the applied template.
			SetupCancelButton(CancelButton, SpreadsheetControlStringId.Caption_NameManagerFormCloseButton);
		}
		void SetupCancelButton(Button button, SpreadsheetControlStringId stringId) {
			// If the template has no Cancel button, there is nothing to relabel.
			if (button == null)
				return;
			button.Content = XpfSpreadsheetLocalizer.GetString(stringId);
		}
	}
}
