// Stand-in for the control suite's editors: plain WPF controls with the properties the
// spreadsheet dialog panels set.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors {
	public class TextEdit : TextBox {
	}
	public class CheckEdit : CheckBox {
	}
	public class ComboBoxEdit : ComboBox {
	}
	public class ListBoxEdit : ListBox {
	}
	/// <summary>
	/// A PasswordBox (which is sealed) hosted as content.
	/// </summary>
	public class PasswordBoxEdit : ContentControl {
		public PasswordBoxEdit() {
			Content = new PasswordBox();
		}
	}
	/// <summary>
	/// Number editor: when it loses focus, the number the text starts with is kept within
	/// MinValue..MaxValue and shown through DisplayFormatString.
	/// </summary>
	public class SpinEdit : TextEdit {
		static readonly Regex leadingNumber = new Regex(@"^\s*[-+]?[\d.,]+");
		public string DisplayFormatString { get; set; }
		public decimal MinValue { get; set; } = decimal.MinValue;
		public decimal MaxValue { get; set; } = decimal.MaxValue;
		protected override void OnLostFocus(RoutedEventArgs e) {
			base.OnLostFocus(e);
			decimal value;
			Match match = leadingNumber.Match(Text);
			if (!match.Success || !decimal.TryParse(match.Value, NumberStyles.Number, CultureInfo.CurrentCulture, out value))
				return;
			value = Math.Min(Math.Max(value, MinValue), MaxValue);
			Text = string.Format(CultureInfo.CurrentCulture, DisplayFormatString ?? "{0}", value);
		}
	}
}
