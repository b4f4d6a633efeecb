/*
 * Hosts the column width form, whose XAML-defined content is loaded first and then bound to the
 * view model passed to the constructor.
 */
using System.Windows.Controls;
using System.Windows;
using DevExpress.Office.Internal;
using DevExpress.Xpf.Editors;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Forms;

namespace DevExpress.Xpf.Spreadsheet.Forms {
	public partial class ColumnWidthControl : UserControl {
		public ColumnWidthControl(DevExpress.XtraSpreadsheet.Forms.ColumnWidthViewModel viewModel) {
			InitializeComponent();
			this.DataContext = viewModel;
		}
	}
}
