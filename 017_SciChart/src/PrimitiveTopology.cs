/// <summary>
/// Five members numbered 0 to 4: Triangle, then Low through Ultra.
/// </summary>
internal enum PrimitiveTopology
{
    Triangle,
    Low,
    Medium,
    High,
    Ultra,
}
