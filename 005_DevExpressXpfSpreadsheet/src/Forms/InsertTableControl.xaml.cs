/*
 * Code-behind for a WPF control that loads its XAML and binds it to the given InsertTableViewModel
 * through DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.Xpf.Editors;

namespace DevExpress.Xpf.Spreadsheet.Forms {
	public partial class InsertTableControl : UserControl {
		public InsertTableControl(InsertTableViewModel viewModel) {
			InitializeComponent();
			DataContext = viewModel;
		}
	}
}
