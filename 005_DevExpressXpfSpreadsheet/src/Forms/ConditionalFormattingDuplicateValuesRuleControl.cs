/*
 * Hosts the duplicate values conditional formatting rule form, loading its XAML content and
 * binding it to the view model.
 */
using System.Windows.Controls;
using System.Windows;
using DevExpress.Office.Internal;
using DevExpress.Xpf.Editors;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Forms;

namespace DevExpress.Xpf.Spreadsheet.Forms {
	public partial class ConditionalFormattingDuplicateValuesRuleControl : UserControl {
		public ConditionalFormattingDuplicateValuesRuleControl(ConditionalFormattingDuplicateValuesRuleViewModel viewModel) {
			InitializeComponent();
			this.DataContext = viewModel;
			// Both editors exist only after InitializeComponent, so these calls must follow it;
			// each editor is paired with its own list from the view model.
			WidthMeasurer.SetDesiredWidth(edtCondition, viewModel.Conditions);
			WidthMeasurer.SetDesiredWidth(edtStyle, viewModel.Styles);
		}
	}
}
