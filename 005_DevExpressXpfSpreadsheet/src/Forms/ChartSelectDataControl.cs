/*
 * Hosts the chart data selection form, loading its XAML content and binding it to the supplied
 * view model.
 */
using System.Windows.Controls;
using System.Windows;
using DevExpress.Office.Internal;
using DevExpress.Xpf.Editors;
using DevExpress.XtraSpreadsheet.Internal;

namespace DevExpress.Xpf.Spreadsheet.Forms {
	public partial class ChartSelectDataControl : UserControl {
		public ChartSelectDataControl(XtraSpreadsheet.Forms.ChartSelectDataViewModel viewModel) {
			InitializeComponent();
			this.DataContext = viewModel;
		}
	}
}
