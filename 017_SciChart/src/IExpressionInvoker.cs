/// <summary>
/// Invokes on a target object with an argument array and returns an object.
/// </summary>
internal interface IExpressionInvoker
{
    object Invoke(object target, object[] arguments);
}
