/// <summary>
/// Calls something on a target object with an argument array and returns an object.
/// </summary>
internal interface IInvoker
{
    object Invoke(object target, object[] arguments);
}
