// Stand-in for the control suite's core: dialog window, tab controls, tree search, toolbox
// attribute and menu controller, with only the members the spreadsheet dialogs use.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DevExpress.Xpf.Core {
	public enum DialogButtons {
		Ok,
		OkCancel,
		YesNo,
		YesNoCancel
	}
	/// <summary>
	/// Dialog window that knows which buttons it offers; the subclass shows them.
	/// </summary>
	public class DXDialog : Window {
		public DXDialog(string title, DialogButtons buttons) {
			Title = title;
			Buttons = buttons;
		}
		public DialogButtons Buttons { get; private set; }
	}
	public class DXTabControl : TabControl {
	}
	public class DXTabItem : TabItem {
	}
}

namespace DevExpress.Xpf.Core.Native {
	public static class LayoutHelper {
		/// <summary>
		/// The nearest element of type T from child upward (child included), through the visual
		/// tree and, where that ends, the logical tree; null when there is none.
		/// </summary>
		public static T FindParentObject<T>(DependencyObject child) where T : class {
			for (DependencyObject node = child; node != null; node = GetParent(node)) {
				T found = node as T;
				if (found != null)
					return found;
			}
			return null;
		}
		static DependencyObject GetParent(DependencyObject node) {
			return (node is Visual ? VisualTreeHelper.GetParent(node) : null) ?? LogicalTreeHelper.GetParent(node);
		}
	}
}

namespace DevExpress.Utils {
	/// <summary>
	/// Tells a designer whether to list the type in its toolbox.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public class DXToolboxBrowsableAttribute : Attribute {
		public DXToolboxBrowsableAttribute(bool browsable) {
			Browsable = browsable;
		}
		public bool Browsable { get; private set; }
	}
}

namespace DevExpress.Xpf.Bars {
	/// <summary>
	/// Controller of a context menu; the spreadsheet's menu service hands one out.
	/// </summary>
	public class BarManagerMenuController {
	}
}
