/*
 * Hosts the password confirmation form, loading its XAML content and then binding it to the
 * supplied view model.
 */
using System.Windows.Controls;
using System.Windows;
using DevExpress.Office.Internal;
using DevExpress.Xpf.Editors;
using DevExpress.XtraSpreadsheet.Internal;

namespace DevExpress.Xpf.Spreadsheet.Forms {
	public partial class ConfirmPasswordControl : UserControl {
		public ConfirmPasswordControl(DevExpress.XtraSpreadsheet.Forms.ConfirmPasswordViewModel viewModel) {
			InitializeComponent();
			this.DataContext = viewModel;
		}
	}
}
