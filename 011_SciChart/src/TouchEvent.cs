/// <summary>
/// Pairs a TouchPhase with an untyped payload object.
/// </summary>
internal struct TouchEvent
{
    public TouchPhase Phase;
    public object Payload;
}
