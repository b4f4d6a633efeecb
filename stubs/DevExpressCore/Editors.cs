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
	/// A PasswordBox (which is sealed) hosted as content; what is typed is kept in Password.
	/// </summary>
	public class PasswordBoxEdit : ContentControl {
		public static readonly DependencyProperty PasswordProperty = DependencyProperty.Register("Password", typeof(string), typeof(PasswordBoxEdit),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
		public PasswordBoxEdit() {
			PasswordBox box = new PasswordBox();
			box.PasswordChanged += (sender, e) => Password = box.Password;
			Content = box;
		}
		public string Password {
			get { return (string)GetValue(PasswordProperty); }
			set { SetValue(PasswordProperty, value); }
		}
	}
	/// <summary>
	/// Number editor: when it loses focus, the number the text starts with is kept within
	/// MinValue..MaxValue as Value, which is shown through DisplayFormatString.
	/// </summary>
	public class SpinEdit : TextEdit {
		static readonly Regex leadingNumber = new Regex(@"^\s*[-+]?[\d.,]+");
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(decimal), typeof(SpinEdit),
			new FrameworkPropertyMetadata(0m, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((SpinEdit)d).ShowValue()));
		string displayFormatString;
		public string DisplayFormatString {
			get { return displayFormatString; }
			set { displayFormatString = value; ShowValue(); }
		}
		public SpinEdit() {
			ShowValue();
		}
		public decimal MinValue { get; set; } = decimal.MinValue;
		public decimal MaxValue { get; set; } = decimal.MaxValue;
		public decimal Value {
			get { return (decimal)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}
		protected override void OnLostFocus(RoutedEventArgs e) {
			base.OnLostFocus(e);
			decimal value;
			Match match = leadingNumber.Match(Text);
			if (!match.Success || !decimal.TryParse(match.Value, NumberStyles.Number, CultureInfo.CurrentCulture, out value))
				return;
			Value = Math.Min(Math.Max(value, MinValue), MaxValue);
			ShowValue();
		}
		void ShowValue() {
			Text = string.Format(CultureInfo.CurrentCulture, DisplayFormatString ?? "{0}", Value);
		}
	}
}
