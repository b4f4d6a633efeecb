/*
 * Hosts the pivot table data source change form, loading its XAML content and then making the
 * given view model the source for its bindings.
 */
using System.Windows.Controls;
using System.Windows;
using DevExpress.Office.Internal;
using DevExpress.Xpf.Editors;
using DevExpress.XtraSpreadsheet.Internal;

namespace DevExpress.Xpf.Spreadsheet.Forms {
	public partial class ChangeDataSourcePivotTableControl : UserControl {
		public ChangeDataSourcePivotTableControl(DevExpress.XtraSpreadsheet.Forms.ChangeDataSourcePivotTableViewModel viewModel) {
			InitializeComponent();
			this.DataContext = viewModel;
		}
	}
}
