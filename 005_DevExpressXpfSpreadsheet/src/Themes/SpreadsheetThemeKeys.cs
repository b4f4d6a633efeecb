/*
 * Enumerates the keys that name spreadsheet theme resources. These cover templates, styles,
 * brushes, colors and sizes for the worksheet, headers, tab selector, formula bar, grouping,
 * comments, data validation, auto filter and page setup parts. Members take implicit numbers
 * counting up from zero in declaration order. Inserting or reordering a member therefore changes
 * the number of every member after it. Keys are grouped roughly by the area of the control they
 * serve, not by the kind of resource.
 */
using System.Windows;

namespace DevExpress.Xpf.Spreadsheet.Themes {
	#region SpreadsheetThemeKeys
	public enum SpreadsheetThemeKeys {
		Template,
		ViewControlTemplate,
		WorksheetTemplate,
		TabSelectorTemplate,
		HeadersControlTemplate,
		HeadersControlStyle,
		HorizontalHeaderItem,
		HorizontalHeadersControlStyle,
		VerticalHeaderItem,
		VerticalHeadersControlStyle,
		CellTemplate,
		TabTemplate,
		CellControlContentTemplate,
		AddButtonDataTemplate,
		TabSelectorItemTemplate,
		TabSelectorColoredItemTemplate,
		WorksheetSelectionControlStyle,
		ResizeThumbStyle,
		/// <summary>
		/// Brush keys sit alongside template and style keys in the same enum.
		/// </summary>
		SpreadsheetBackgroundBrush,
		AddButtonStyle,
		FirstButtonStyle,
		LastButtonStyle,
		NextButtonStyle,
		PrevButtonStyle,
		BaseButtonStyle,
		VisualFeedbackLineBrush,
		/// <summary>
		/// Unlike the brush keys around it, this key is named as a color.
		/// </summary>
		GridLinesColor,
		SpreadsheetForegroundBrush,
		FormulaBarControlTemplate,
		FormulaBarHorizontalThumbStyle,
		FormulaBarVerticalThumbStyle,
		FormulaBarCancelButtonStyle,
		FormulaBarOkButtonStyle,
		FormulaBarFunctionButtonStyle,
		FormulaBarExpandButtonStyle,
		/// <summary>
		/// Sizing keys, such as the minimum height and default header dimensions, also live here.
		/// </summary>
		FormulaBarControlMinHeight,
		DefaultHeaderHeight,
		DefaultHeaderWidth,
		ConditionalFormattingIconCellTemplate,
		ConditionalFormattingDataBarCellTemplate,
		FormatBorderControlTemplate,
		PageMarginsPreviewControlTemplate,
		HeaderFooterEditControlTemplate,
		HeaderFooterPreviewControlTemplate,
		PageSetupPrintButtonsControlTemplate,
		FrozenSeparatorBrush,
		TopLeftCornerStyle,
		TabSelectorPanelStyle,
		BottomRightCornerStyle,
		GroupControlTemplate,
		GroupControlStyle,
		GroupControlBackgroundBrush,
		GroupHeaderTemplate,
		GroupButtonTemplate,
		/// <summary>
		/// Group lines and group dots each get a thickness key and a brush key.
		/// </summary>
		GroupLineThickness,
		GroupLineBrush,
		GroupDotThickness,
		GroupDotBrush,
		CommentIndicatorBrush,
		NumberIndicatorBrush,
		IndicatorWidth,
		/// <summary>
		/// Comments have their own template, line brush and line width keys.
		/// </summary>
		CommentTemplate,
		CommentLineBrush,
		CommentLineWidth,
		WorksheetBorderBrush,
		/// <summary>
		/// Data validation has keys for its circle and for its message colors and border.
		/// </summary>
		DataValidationCircleBrush,
		DataValidationCircleWidth,
		DataValidationMessageForeBrush,
		DataValidationMessageBorderWidth,
		DataValidationMessageBorderBrush,
		DataValidationMessageBackgroudBrush,
		AutoFilterBackgroundBrush
	}
	#endregion
} 
