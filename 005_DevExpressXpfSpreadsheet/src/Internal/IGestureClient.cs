/*
 * Defines callbacks for a touch-gesture client: manipulation start and delta, a rotation check, a
 * touch-gesture filter and taps. Also defines enums that name manipulation kinds and hit-test
 * areas.
 */
using System.Windows.Input;
namespace DevExpress.Xpf.Spreadsheet.Internal {
	public interface IGestureClient {
		void OnManipulationStarting(ManipulationStartingEventArgs e);
		void OnManipulationStarted(ManipulationStartedEventArgs e);
		/// <summary>
		/// The extra ManipulationTypes argument classifies the delta beyond the WPF event data.
		/// </summary>
		void OnManipulationDelta(ManipulationDeltaEventArgs e, ManipulationTypes type);
		bool ShouldRotate(ManipulationDeltaEventArgs e);
		bool ShouldProcessGesture(TouchEventArgs e);
		void OnTap(TouchEventArgs e);
	}
	/// <summary>
	/// None is the first member, so it is also the default value.
	/// </summary>
	public enum ManipulationTypes {
		None,
		HorizontalPan,
		VerticalPan,
		Zoom,
		Rotate,
	}
	public enum SpreadsheetHitTestType {
		None,
		Worksheet,
		TabSelector
	}
}
