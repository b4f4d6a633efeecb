// Stand-in for the spreadsheet engine's control interface and dialog view models, which are not
// rebuilt: each view model holds only what the dialog panels read or call.
using System.Collections.Generic;
using System.ComponentModel;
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
		/// <summary>
		/// The one of Styles chosen.
		/// </summary>
		public string Style { get; set; }
	}
	public class ConditionalFormattingAverageRuleViewModel : ConditionalFormattingViewModelBase {
	}
	public class ConditionalFormattingBetweenRuleViewModel : ConditionalFormattingViewModelBase {
		public string LowValue { get; set; }
		public string HighValue { get; set; }
	}
	public class ConditionalFormattingHighlightCellsRuleViewModel : ConditionalFormattingViewModelBase {
		public string Value { get; set; }
	}
	public class ConditionalFormattingTextRuleViewModel : ConditionalFormattingViewModelBase {
		public string Value { get; set; }
	}
	public class ConditionalFormattingTopBottomRuleViewModel : ConditionalFormattingViewModelBase {
		public int Rank { get; set; }
	}
	public class ConditionalFormattingDateOccurringRuleViewModel : ConditionalFormattingViewModelBase {
		public List<string> Conditions { get; } = new List<string>();
		public string Condition { get; set; }
	}
	public class ConditionalFormattingDuplicateValuesRuleViewModel : ConditionalFormattingViewModelBase {
		public List<string> Conditions { get; } = new List<string>();
		public string Condition { get; set; }
	}
	/// <summary>
	/// Sizes and crops of the picture being formatted; the resets tell the bound panel that every
	/// value changed.
	/// </summary>
	public class FormatPictureViewModel : INotifyPropertyChanged {
		public event PropertyChangedEventHandler PropertyChanged;
		public MeasurementUnit DefaultUnit { get; set; }
		public float MaxSizeValueInUIUnits { get; set; }
		public bool RotationEnabled { get; set; }
		public float Height { get; set; }
		public float Width { get; set; }
		public float Rotation { get; set; }
		public float HeightInPercent { get; set; }
		public float WidthInPercent { get; set; }
		public bool LockAspectRatio { get; set; }
		public bool RelativeResize { get; set; }
		public float CropLeft { get; set; }
		public float CropTop { get; set; }
		public float CropRight { get; set; }
		public float CropBottom { get; set; }
		/// <summary>
		/// Back to the original size: the current size over its percentage, at 100 %.
		/// </summary>
		public void ResetSizesTab() {
			Height = Height * 100 / HeightInPercent;
			Width = Width * 100 / WidthInPercent;
			HeightInPercent = WidthInPercent = 100;
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));
		}
		public void ResetPictureTab() {
			CropLeft = CropTop = CropRight = CropBottom = 0;
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));
		}
	}
	public class ChangeChartItemTitleViewModel {
		public string Title { get; set; }
	}
	public class ChangeDataSourcePivotTableViewModel {
	}
	public class ChartSelectDataViewModel {
		public string Reference { get; set; }
		public bool ShowDataInHiddenRowsColumns { get; set; }
	}
	public class ColumnWidthViewModel {
		public float Value { get; set; }
	}
	public class ConfirmPasswordViewModel {
		public string Password { get; set; }
	}
	public class InsertPivotTableViewModel {
		public string Location { get; set; }
	}
	public class InsertTableViewModel {
		public string Range { get; set; }
	}
	public class MoveOrCopySheetViewModel {
		public List<string> Sheets { get; } = new List<string>();
		public string SelectedSheet { get; set; }
	}
	public class MovePivotTableViewModel {
		public string Location { get; set; }
	}
	public class OptionsPivotTableViewModel {
	}
}
