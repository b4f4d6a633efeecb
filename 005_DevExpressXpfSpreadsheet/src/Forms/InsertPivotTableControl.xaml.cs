/*
 * Code-behind for a WPF control that binds its XAML to the given InsertPivotTableViewModel and
 * focuses the location editor when it becomes enabled.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.Xpf.Editors;
using System.Windows.Input;
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.Spreadsheet.Forms {
	public partial class InsertPivotTableControl : UserControl {
		public InsertPivotTableControl(InsertPivotTableViewModel viewModel) {
			InitializeComponent();
			DataContext = viewModel;
		}
		/// <summary>
		/// This handler runs on both enabling and disabling, so focus is moved only in the enabled
		/// case.
		/// </summary>
		void editLocation_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e) {
			if (editLocation.IsEnabled)
				Keyboard.Focus(editLocation);
		}
	}
}
