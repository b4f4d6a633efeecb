/// <summary>
/// Primary is 1 and Secondary is 2, so default(CallConv) matches neither member.
/// </summary>
internal enum CallConv
{
    Primary = 1,
    Secondary = 2,
}
