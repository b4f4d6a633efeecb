using System;

namespace SciChart.Drawing.Common
{
    /// <summary>
    /// Names the factory type that creates the renderer of a render surface class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class RasterizerAttribute : Attribute
    {
        public RasterizerAttribute(Type factoryType)
        {
            FactoryType = factoryType;
        }

        public Type FactoryType { get; private set; }
    }
}
