/*
 * Hosts the chart item title form: the constructor loads its XAML-defined content and then makes
 * the supplied view model its binding source.
 */
using System.Windows.Controls;
using System.Windows;
using DevExpress.Office.Internal;
using DevExpress.Xpf.Editors;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Forms;

namespace DevExpress.Xpf.Spreadsheet.Forms {
	public partial class ChangeChartItemTitleControl : UserControl {
		public ChangeChartItemTitleControl(ChangeChartItemTitleViewModel viewModel) {
			InitializeComponent();
			this.DataContext = viewModel;
		}
	}
}
