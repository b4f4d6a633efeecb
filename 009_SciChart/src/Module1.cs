/// <summary>
/// Declares an empty internal class with no fields, methods or other members.
/// </summary>
internal class Module1
{
}
