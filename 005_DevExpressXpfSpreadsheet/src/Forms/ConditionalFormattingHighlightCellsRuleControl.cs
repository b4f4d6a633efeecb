/*
 * Hosts a conditional formatting form that accepts either a highlight cells rule or a text rule
 * view model; both constructors feed the same setup.
 */
using System.Windows.Controls;
using System.Windows;
using DevExpress.Office.Internal;
using DevExpress.Xpf.Editors;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Forms;

namespace DevExpress.Xpf.Spreadsheet.Forms {
	public partial class ConditionalFormattingHighlightCellsRuleControl : UserControl {
		public ConditionalFormattingHighlightCellsRuleControl(ConditionalFormattingHighlightCellsRuleViewModel viewModel) {
			Initialize(viewModel);
		}
		public ConditionalFormattingHighlightCellsRuleControl(ConditionalFormattingTextRuleViewModel viewModel) {
			Initialize(viewModel);
		}
		/// <summary>
		/// Takes the shared base type so both constructors reuse it; Styles is read through that
		/// base, and WidthMeasurer runs after InitializeComponent creates edtStyle.
		/// </summary>
		void Initialize(ConditionalFormattingViewModelBase viewModel) {
			InitializeComponent();
			this.DataContext = viewModel;
			WidthMeasurer.SetDesiredWidth(edtStyle, viewModel.Styles);
		}
	}
}
