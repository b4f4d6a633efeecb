/*
 * Code-behind for a WPF control bound to a MoveOrCopySheetViewModel, where double-clicking the
 * list accepts and closes the enclosing DXDialog, the same as confirming it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
namespace DevExpress.Xpf.Spreadsheet.Forms {
	public partial class MoveOrCopySheetControl : UserControl {
		public MoveOrCopySheetControl(MoveOrCopySheetViewModel viewModel) {
			InitializeComponent();
			DataContext = viewModel;
		}
		void OnListboxMouseDoubleClick(object sender, MouseButtonEventArgs e) {
			// The parent search can return null when the control is not hosted in a DXDialog, and
			// then the double-click does nothing.
			DXDialog window = LayoutHelper.FindParentObject<DXDialog>(this);
			if (window != null) {
				window.DialogResult = true;
				window.Close();
			}
		}
	}
}
