/*
 * Maps each service type to one instance. The key is the type argument given at registration, so a
 * lookup must use that same type: a service registered under an interface is not found by asking
 * for its class.
 */
using System;
using System.Collections.Generic;
using SciChart.Core.Utility;

namespace SciChart.Charting.Visuals
{
    /// <summary>
    /// The services of one surface, one instance per service type.
    /// </summary>
    internal class ServiceContainer : IServiceContainer
    {
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public void RegisterService<T>(T instance)
        {
            // A second registration of the same type replaces the earlier instance.
            _services[typeof(T)] = instance;
        }

        public void DeRegisterService<T>()
        {
            _services.Remove(typeof(T));
        }

        public T GetService<T>()
        {
            object service;
            if (!_services.TryGetValue(typeof(T), out service))
            {
                // A missing type throws rather than returning default; HasService lets callers
                // check first.
                throw new InvalidOperationException(string.Format("No service of type {0} is registered", typeof(T).Name));
            }
            return (T)service;
        }

        public bool HasService<T>()
        {
            return _services.ContainsKey(typeof(T));
        }
    }
}
