/*
 * Code-behind for a WPF control that loads its XAML and makes the given OptionsPivotTableViewModel
 * the DataContext for its bindings.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.Xpf.Editors;

namespace DevExpress.Xpf.Spreadsheet.Forms {
	public partial class OptionsPivotTableControl : UserControl {
		public OptionsPivotTableControl(OptionsPivotTableViewModel viewModel) {
			InitializeComponent();
			DataContext = viewModel;
		}
	}
}
