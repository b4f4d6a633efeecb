/*
 * Internal contract that exposes a cell editor's edit value as an untyped object.
 */
namespace DevExpress.Xpf.Spreadsheet.Internal {
	internal interface ICustomCellEdit {
		object ActualEditValue { get; }
	}
}
