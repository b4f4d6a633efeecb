/// <summary>
/// Holds the literal/length and distance trees that BuildTrees returns.
/// </summary>
internal struct BlockTrees {
    internal HuffmanNode lengthTree { get; set; }

    internal HuffmanNode distanceTree { get; set; }
}
