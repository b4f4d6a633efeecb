/// <summary>
/// Calls on a target with an argument array and returns an object.
/// </summary>
internal interface IMethodInvoker
{
    object Invoke(object target, object[] arguments);
}
