/*
 * Holds one static string field.
 */
using DevExpress.XtraSpreadsheet.Forms;
namespace DevExpress.Xpf.Spreadsheet.Forms {
	public struct CheckBoxId {
		/// <summary>
		/// Static, so every CheckBoxId value shares this single field.
		/// </summary>
		public static string checkBoxId;
	}
}
