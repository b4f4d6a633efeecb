/// <summary>
/// The values Near, Center, Far and Stretch; Stretch is 4, so value 3 is skipped.
/// </summary>
internal enum ExceptionKind
{
    Near = 0,
    Center = 1,
    Far = 2,
    Stretch = 4,
}
