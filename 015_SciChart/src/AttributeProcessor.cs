/// <summary>
/// Finds a ProtectedTypeAttribute on T, or else on the item's runtime type, and hands a non-null
/// item to the registry's handler for that attribute's target type; otherwise it does nothing.
/// </summary>
public sealed class AttributeProcessor : AttributeProcessorBase
{
    public void ProcessAttributes<T>(T item, HandlerRegistry registry)
    {
        if (item == null)
        {
            return;
        }
        var attribute = typeof(T).GetAttributeOrDefault<ProtectedTypeAttribute>(true)
            ?? item.GetType().GetAttributeOrDefault<ProtectedTypeAttribute>(true);
        if (attribute == null)
        {
            return;
        }
        registry.GetHandler(attribute.TargetType).Handle(item);
    }
}
