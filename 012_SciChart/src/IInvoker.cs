/// <summary>
/// Invokes a call on a target object with an argument array and returns the result.
/// </summary>
internal interface IInvoker
{
    object InvokeWith(object target, object[] arguments);
}
