/*
 * Builds its own control template in code and sets it in the constructor, so that OnApplyTemplate
 * can fetch the five buttons by name. The template is a bordered dock with the content above a
 * right-aligned row of buttons. Until a template is applied, the buttons array holds only nulls
 * and CancelButton returns null. SetDialogResultOnClick and SetButtonVisibilities skip null slots.
 * OnApplyTemplate wires the click results, then calls ApplyDialogButtonProperty, which a subclass
 * may replace to choose its own set through SetButtonVisibilities.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.Spreadsheet.Native {
	/// <summary>
	/// Dialog window of the spreadsheet: its Content (a dialog panel) above a row of OK, Cancel,
	/// Yes, No and Apply buttons. The buttons exist once the template is applied; which of them
	/// show follows Buttons unless a subclass overrides ApplyDialogButtonProperty.
	/// </summary>
	public class CustomDXDialog : DXDialog {
		/// <summary>
		/// The index ties this array to the captions in CreateTemplate and to the flags in
		/// SetButtonVisibilities: 0 is OK, 1 Cancel, 2 Yes, 3 No and 4 Apply. Reordering one of the
		/// three means reordering all of them.
		/// </summary>
		static readonly string[] buttonNames = { "PART_OkButton", "PART_CancelButton", "PART_YesButton", "PART_NoButton", "PART_ApplyButton" };
		Button[] buttons = new Button[buttonNames.Length];
		public CustomDXDialog(string title, DialogButtons buttons) : base(title, buttons) {
			// The template must be in place before OnApplyTemplate runs, because GetTemplateChild
			// finds the buttons only by these part names.
			Template = CreateTemplate();
		}
		protected Button CancelButton { get { return buttons[1]; } }
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			for (int i = 0; i < buttonNames.Length; i++)
				buttons[i] = GetTemplateChild(buttonNames[i]) as Button;
			// OK and Yes set DialogResult to true and No sets it to false; Cancel and Apply get no
			// click handler here.
			SetDialogResultOnClick(buttons[0], true);
			SetDialogResultOnClick(buttons[2], true);
			SetDialogResultOnClick(buttons[3], false);
			ApplyDialogButtonProperty();
		}
		protected virtual void ApplyDialogButtonProperty() {
			// For OkCancel, ok and cancel are true and yes and no are false, so OK and Cancel
			// show; Apply stays collapsed for every Buttons value.
			bool ok = Buttons == DialogButtons.Ok || Buttons == DialogButtons.OkCancel;
			bool yesNo = Buttons == DialogButtons.YesNo || Buttons == DialogButtons.YesNoCancel;
			bool cancel = Buttons == DialogButtons.OkCancel || Buttons == DialogButtons.YesNoCancel;
			SetButtonVisibilities(ok, cancel, yesNo, yesNo, false);
		}
		protected void SetButtonVisibilities(bool ok, bool cancel, bool yes, bool no, bool apply) {
			bool[] visible = { ok, cancel, yes, no, apply };
			// A slot the template didn't supply stays null and is skipped, so a template without
			// some of the part names still works.
			for (int i = 0; i < buttons.Length; i++)
				if (buttons[i] != null)
					buttons[i].Visibility = visible[i] ? Visibility.Visible : Visibility.Collapsed;
		}
		void SetDialogResultOnClick(Button button, bool result) {
			if (button != null)
				button.Click += (sender, e) => DialogResult = result;
		}
		static ControlTemplate CreateTemplate() {
			FrameworkElementFactory buttonPanel = new FrameworkElementFactory(typeof(StackPanel));
			buttonPanel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
			buttonPanel.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Right);
			buttonPanel.SetValue(DockPanel.DockProperty, Dock.Bottom);
			string[] captions = { "OK", "Cancel", "Yes", "No", "Apply" };
			for (int i = 0; i < buttonNames.Length; i++) {
				FrameworkElementFactory button = new FrameworkElementFactory(typeof(Button), buttonNames[i]);
				button.SetValue(ContentControl.ContentProperty, captions[i]);
				button.SetValue(FrameworkElement.MinWidthProperty, 75.0);
				button.SetValue(FrameworkElement.MarginProperty, new Thickness(6));
				// Only OK is the default button, which answers Enter, and only Cancel is the
				// cancel button, which answers Escape.
				button.SetValue(Button.IsDefaultProperty, i == 0);
				button.SetValue(Button.IsCancelProperty, i == 1);
				buttonPanel.AppendChild(button);
			}
			FrameworkElementFactory content = new FrameworkElementFactory(typeof(ContentPresenter));
			content.SetValue(FrameworkElement.MarginProperty, new Thickness(12));
			FrameworkElementFactory dock = new FrameworkElementFactory(typeof(DockPanel));
			// The button row is added first and docked to the bottom, so the content presenter,
			// added last, fills the space left above it.
			dock.AppendChild(buttonPanel);
			dock.AppendChild(content);
			FrameworkElementFactory adorner = new FrameworkElementFactory(typeof(AdornerDecorator));
			adorner.AppendChild(dock);
			FrameworkElementFactory border = new FrameworkElementFactory(typeof(Border));
			border.SetValue(Border.BackgroundProperty, SystemColors.ControlBrush);
			border.AppendChild(adorner);
			return new ControlTemplate(typeof(DXDialog)) { VisualTree = border };
		}
	}
}
