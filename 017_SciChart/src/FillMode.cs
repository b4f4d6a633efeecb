/// <summary>
/// Three fill choices, NonZero, EvenOdd and Solid, numbered 0 to 2.
/// </summary>
internal enum FillMode
{
    NonZero,
    EvenOdd,
    Solid,
}
