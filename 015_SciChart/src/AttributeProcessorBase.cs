using System;
using System.Collections.Generic;

public abstract class AttributeProcessorBase
{
}

/// <summary>
/// Handlers by the target type that a ProtectedTypeAttribute names.
/// </summary>
public class HandlerRegistry
{
    private readonly Dictionary<Type, IAttributeHandler> _handlers = new Dictionary<Type, IAttributeHandler>();

    public void Register(Type targetType, IAttributeHandler handler)
    {
        _handlers[targetType] = handler;
    }

    /// <summary>
    /// Null when no handler is registered for the type.
    /// </summary>
    public IAttributeHandler GetHandler(Type targetType)
    {
        IAttributeHandler handler;
        _handlers.TryGetValue(targetType, out handler);
        return handler;
    }
}

public interface IAttributeHandler
{
    void Handle(object item);
}
