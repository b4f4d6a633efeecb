/// <summary>
/// None, inside, outside, cross or both; None is zero and is the default.
/// </summary>
internal enum TypeKind
{
    None = 0,
    Inside = 1,
    Outside = 2,
    Cross = 3,
    Both = 4,
}
