/*
 * Hosts the average conditional formatting rule form, loading its XAML content, binding it to the
 * view model, then passing the style editor and the view model's styles to WidthMeasurer.
 */
using System.Windows.Controls;
using System.Windows;
using DevExpress.Office.Internal;
using DevExpress.Xpf.Editors;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Forms;

namespace DevExpress.Xpf.Spreadsheet.Forms {
	public partial class ConditionalFormattingAverageRuleControl : UserControl {
		public ConditionalFormattingAverageRuleControl(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingAverageRuleViewModel viewModel) {
			InitializeComponent();
			this.DataContext = viewModel;
			// Must follow InitializeComponent, which creates the edtStyle element.
			WidthMeasurer.SetDesiredWidth(edtStyle, viewModel.Styles);
		}
	}
}
