/// <summary>
/// A code's bit pattern and its bit length; length 0 marks an unused symbol.
/// </summary>
internal struct CodeEntry {
	internal int Code;

	internal int Length;
}
