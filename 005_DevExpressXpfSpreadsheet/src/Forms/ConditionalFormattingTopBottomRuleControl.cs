/*
 * Hosts the top/bottom conditional formatting rule form, loading its XAML content and binding it
 * to the view model.
 */
using System.Windows.Controls;
using System.Windows;
using DevExpress.Office.Internal;
using DevExpress.Xpf.Editors;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Forms;

namespace DevExpress.Xpf.Spreadsheet.Forms {
	public partial class ConditionalFormattingTopBottomRuleControl : UserControl {
		public ConditionalFormattingTopBottomRuleControl(ConditionalFormattingTopBottomRuleViewModel viewModel) {
			InitializeComponent();
			this.DataContext = viewModel;
			// Must follow InitializeComponent, because edtStyle is only created there.
			WidthMeasurer.SetDesiredWidth(edtStyle, viewModel.Styles);
		}
	}
}
