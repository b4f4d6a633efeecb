/*
 * Lists the three kinds of target a hyperlink can point to.
 */
namespace DevExpress.Xpf.Spreadsheet.Forms {
	public enum HyperlinkType {
		ExistingFileOrWebPage,
		PlaceInThisDocument,
		EmailAddress
	}
}
