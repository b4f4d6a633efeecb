// Stand-in for the spreadsheet engine's control interface and dialog view models, which are not
// rebuilt: each view model holds only what the dialog panels read or call.
using System.Collections.Generic;
using DevExpress.Office.Design.Internal;

namespace DevExpress.XtraSpreadsheet {
	public interface ISpreadsheetControl {
	}
}

namespace DevExpress.XtraSpreadsheet.Forms {
	public class ConditionalFormattingViewModelBase {
		/// <summary>
		/// Names of the formats the rule can apply, offered in the panel's style box.
		/// </summary>
		public List<string> Styles { get; } = new List<string>();
	}
	public class ConditionalFormattingAverageRuleViewModel : ConditionalFormattingViewModelBase {
	}
	public class ConditionalFormattingBetweenRuleViewModel : ConditionalFormattingViewModelBase {
	}
	public class ConditionalFormattingHighlightCellsRuleViewModel : ConditionalFormattingViewModelBase {
	}
	public class ConditionalFormattingTextRuleViewModel : ConditionalFormattingViewModelBase {
	}
	public class ConditionalFormattingTopBottomRuleViewModel : ConditionalFormattingViewModelBase {
	}
	public class ConditionalFormattingDateOccurringRuleViewModel : ConditionalFormattingViewModelBase {
		public List<string> Conditions { get; } = new List<string>();
	}
	public class ConditionalFormattingDuplicateValuesRuleViewModel : ConditionalFormattingViewModelBase {
		public List<string> Conditions { get; } = new List<string>();
	}
	/// <summary>
	/// Picture sizes and crops live in the engine's picture, which this stand-in does not hold:
	/// the resets have nothing to restore.
	/// </summary>
	public class FormatPictureViewModel {
		public MeasurementUnit DefaultUnit { get; set; }
		public float MaxSizeValueInUIUnits { get; set; }
		public bool RotationEnabled { get; set; }
		public void ResetSizesTab() {
		}
		public void ResetPictureTab() {
		}
	}
	public class ChangeChartItemTitleViewModel {
	}
	public class ChangeDataSourcePivotTableViewModel {
	}
	public class ChartSelectDataViewModel {
	}
	public class ColumnWidthViewModel {
	}
	public class ConfirmPasswordViewModel {
	}
	public class InsertPivotTableViewModel {
	}
	public class InsertTableViewModel {
	}
	public class MoveOrCopySheetViewModel {
	}
	public class MovePivotTableViewModel {
	}
	public class OptionsPivotTableViewModel {
	}
}
