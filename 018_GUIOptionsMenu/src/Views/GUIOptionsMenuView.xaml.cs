using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GUIOptionsMenu.Views
{
	/// <summary>
	/// Interaction logic for GUIOptionsMenuView.xaml
	/// </summary>
	public partial class GUIOptionsMenuView : UserControl
	{

		/// <summary>
		/// Constructor for the OptionsView.
		/// </summary>
		public GUIOptionsMenuView()
		{
			InitializeComponent();

			// Bar bindings resolve against this shared instance; the static-path bindings ignore
			// the DataContext.
			DataContext = OptionsModel.options;
		}

		#region "Event Handler Call-Outs"

		/// <summary>
		/// When the XY Scatter color changes.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void XYcolor_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<Color?> e)
		{
		}

		/// <summary>
		/// When any Scope Color changes.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Scope_ColorPicker_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<Color?> e)
		{
			// line_color_changed is static, so it is set on the type, not on options.
			OptionsModel.line_color_changed = true;
		}

		/// <summary>
		/// When the Default button is clicked in the Bar Graph tab. Resets the default colors.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DefaultColor_Click(object sender, RoutedEventArgs e)
		{
			// Assign through the properties so each raises PropertyChanged and the bound pickers
			// update.
			OptionsModel.options.bar_0_color = Color.FromRgb(59, 89, 144);
			OptionsModel.options.bar_1_color = Color.FromRgb(59, 89, 144);
			OptionsModel.options.bar_2_color = Color.FromRgb(59, 89, 144);
			OptionsModel.options.bar_3_color = Color.FromRgb(59, 89, 144);
			OptionsModel.options.bar_4_color = Color.FromRgb(59, 89, 144);
			OptionsModel.options.bar_5_color = Color.FromRgb(59, 89, 144);
			OptionsModel.options.bar_6_color = Color.FromRgb(59, 89, 144);
		}

		/// <summary>
		/// When a Bar color changes.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Bar_ColorPicker_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<Color?> e)
		{
			// Only raises the flag; the colour already reached the model through the two-way
			// binding.
			OptionsModel.options.bar_color_changed = true;
		}

		/// <summary>
		/// When the Scope Points' Update button is clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UpdateScopePointsButton_Click(object sender, RoutedEventArgs e)
		{
			// Only flags the change; it stays true until something else clears it.
			OptionsModel.options.scope_points_changed = true;
		}
		#endregion
	}
}
