/// <summary>
/// Code-tree node: leaves hold Symbol, Left follows bit 0 and Right follows bit 1.
/// </summary>
internal class HuffmanNode {
	internal bool IsLeaf;

	internal ushort Symbol;

	internal HuffmanNode Left;

	internal HuffmanNode Right;
}
