/// <summary>
/// Pairs a TokenKind state with an object payload, so value-type payloads are boxed.
/// </summary>
internal struct StateEntry
{
    public TokenKind State;
    public object Payload;
}
