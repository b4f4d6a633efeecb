/*
 * Gives any implementer a single read-only WPF DependencyProperty to expose.
 */
using System.Windows;
namespace DevExpress.XtraSpreadsheet.Internal {
	public interface ISpreadsheetControlDependencyPropertyOwner {
		DependencyProperty DependencyProperty { get; }
	}
}
