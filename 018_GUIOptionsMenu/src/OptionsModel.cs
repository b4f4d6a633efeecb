using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace GUIOptionsMenu
{
	/// <summary>
	/// The centralized class that is used to reference and change each option.
	/// </summary>
	public class OptionsModel : INotifyPropertyChanged
	{
		// The global object that is referenced everywhere else.
		public static OptionsModel options = new OptionsModel();
		
		// Variables for the XY SCATTER TAB
		public static bool scatter_series_checked { get; set; } = true;
		public static int amount_of_points { get; set; } = 100;
		public static Color xy_color { get; set; } = Color.FromRgb(59, 89, 144);

		// Variables for the XY LINE TAB
		public static bool line_series_checked { get; set; } = false;

		/// <summary>
		/// Static, so the Scope tab binds these through a (local:OptionsModel.line_n_color) path,
		/// not through the DataContext.
		/// </summary>
		public static Color line_0_color { get; set; } = Colors.Blue;
		public static Color line_1_color { get; set; } = Colors.Red;
		public static Color line_2_color { get; set; } = Colors.Green;
		public static Color line_3_color { get; set; } = Colors.Orange;
		public static Color line_4_color { get; set; } = Colors.Purple;
		public static Color line_5_color { get; set; } = Colors.Brown;
		public static Color line_6_color { get; set; } = Colors.Cyan;
		/// <summary>
		/// Set by the view on any Scope colour change; this class never resets it.
		/// </summary>
		public static bool line_color_changed { get; set; } = false;

		// Variables for the BAR GRAPH TAB
		private Color _bar_0_color = Color.FromRgb(1, 192, 99);
		private Color _bar_1_color = Color.FromRgb(1, 192, 99);
		private Color _bar_2_color = Color.FromRgb(1, 192, 99);
		private Color _bar_3_color = Color.FromRgb(1, 192, 99);
		private Color _bar_4_color = Color.FromRgb(1, 192, 99);
		private Color _bar_5_color = Color.FromRgb(1, 192, 99);
		private Color _bar_6_color = Color.FromRgb(1, 192, 99);

		/// <summary>
		/// Bar colours are instance properties that raise PropertyChanged, so both the two-way
		/// picker bindings and the Default reset reach the screen.
		/// </summary>
		public Color bar_0_color
		{
			get { return _bar_0_color; }
			set
			{
				_bar_0_color = value;
				OnPropertyChanged(nameof(bar_0_color));
			}
		}
		public Color bar_1_color
		{
			get { return _bar_1_color; }
			set
			{
				_bar_1_color = value;
				OnPropertyChanged(nameof(bar_1_color));
			}
		}
		public Color bar_2_color
		{
			get { return _bar_2_color; }
			set
			{
				_bar_2_color = value;
				OnPropertyChanged(nameof(bar_2_color));
			}
		}
		public Color bar_3_color
		{
			get { return _bar_3_color; }
			set
			{
				_bar_3_color = value;
				OnPropertyChanged(nameof(bar_3_color));
			}
		}
		public Color bar_4_color
		{
			get { return _bar_4_color; }
			set
			{
				_bar_4_color = value;
				OnPropertyChanged(nameof(bar_4_color));
			}
		}
		public Color bar_5_color
		{
			get { return _bar_5_color; }
			set
			{
				_bar_5_color = value;
				OnPropertyChanged(nameof(bar_5_color));
			}
		}
		public Color bar_6_color
		{
			get { return _bar_6_color; }
			set
			{
				_bar_6_color = value;
				OnPropertyChanged(nameof(bar_6_color));
			}
		}
		
		/// <summary>
		/// Raises no PropertyChanged; it is a flag to poll, set by the view and never cleared here.
		/// </summary>
		public bool bar_color_changed { get; set; } = false;


		// Variables for the SCOPE TAB
		public int scope_points { get; set; } = 500;
		/// <summary>
		/// Set only by the Update button, not by assigning scope_points.
		/// </summary>
		public bool scope_points_changed { get; set; } = false;

		#region "Functions"

		/// <summary>
		/// Constructor for OptionsModel. Sets the default toggled series in the OptionsTab.
		/// </summary>
		public OptionsModel()
		{
			// These are static, so every new OptionsModel resets the series toggles shared by all
			// instances.
			scatter_series_checked = true;
			line_series_checked = false;
		}

		/// <summary>
		/// Raising OnPropertyChanged for bindings.
		/// </summary>
		/// <param name="propertyName"></param>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			// A local copy means the null check and the call use the same delegate, even if a
			// handler detaches in between.
			PropertyChangedEventHandler handler = PropertyChanged;
			handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion

		public event PropertyChangedEventHandler PropertyChanged;
	}
}
