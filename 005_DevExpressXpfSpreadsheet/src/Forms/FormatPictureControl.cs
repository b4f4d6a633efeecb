/*
 * Hosts the picture formatting form. The constructor stores and binds the view model, loads the
 * XAML content, then computes one display format and size limit and applies them to the size and
 * crop spin editors; the reset buttons forward to the view model.
 */
using System.Windows.Controls;
using System.Windows;
using DevExpress.Office.Internal;
using DevExpress.Xpf.Editors;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.Office.Design.Internal;
using DevExpress.Office.Localization;

namespace DevExpress.Xpf.Spreadsheet.Forms {
	public partial class FormatPictureControl : UserControl {
		readonly FormatPictureViewModel viewModel;
		string formatString;
		decimal maxSizeValue;
		public FormatPictureControl(DevExpress.XtraSpreadsheet.Forms.FormatPictureViewModel viewModel) {
			this.viewModel = viewModel;
			this.DataContext = viewModel;
			InitializeComponent();
			// Must follow InitializeComponent, since the editor fields it configures are created
			// there.
			SetupEditors();
		}
		void SetupEditors() {
			// Shows at most two decimals plus the localized unit abbreviation, so 3.456 displays
			// as 3.46 and 3 as 3, each followed by that abbreviation.
			formatString = "{0:0.##}" + OfficeLocalizer.GetString(UIUnit.UnitAbbreviationDictionary[viewModel.DefaultUnit]);
			// Both fields must be set before the spin editors below read them.
			maxSizeValue = (decimal)viewModel.MaxSizeValueInUIUnits;
			this.lblRotation.IsEnabled = viewModel.RotationEnabled;
			this.edtRotation.IsEnabled = viewModel.RotationEnabled;
			SetupSizeSpinEdit(this.edtHeight);
			SetupSizeSpinEdit(this.edtWidth);
			SetupCropSpinEdit(this.edtCropLeft);
			SetupCropSpinEdit(this.edtCropRight);
			SetupCropSpinEdit(this.edtCropTop);
			SetupCropSpinEdit(this.edtCropBottom);
		}
		void SetupSizeSpinEdit(SpinEdit spinEdit) {
			SetupSpinEdit(spinEdit, 0, maxSizeValue);
		}
		void SetupCropSpinEdit(SpinEdit spinEdit) {
			// Crop values may be negative, so with a maximum of 20 crops range from -20 to 20,
			// while sizes range from 0 to 20.
			SetupSpinEdit(spinEdit, -maxSizeValue, maxSizeValue);
		}
		void SetupSpinEdit(SpinEdit spinEdit, decimal minValue, decimal maxValue) {
			spinEdit.DisplayFormatString = this.formatString;
			spinEdit.MinValue = minValue;
			spinEdit.MaxValue = maxValue;
		}
		private void btnResetSizeTab_Click(object sender, RoutedEventArgs e) {
			viewModel.ResetSizesTab();
		}
		private void btnResetPictureTab_Click(object sender, RoutedEventArgs e) {
			viewModel.ResetPictureTab();
		}
	}
}
