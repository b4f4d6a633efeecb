/// <summary>
/// Two yes/no answers about a resource: whether it may be read and whether it may be written.
/// </summary>
internal interface IAccessFlags
{
    bool CanRead { get; }

    bool CanWrite { get; }
}
