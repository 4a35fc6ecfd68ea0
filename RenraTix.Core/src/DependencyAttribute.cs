using System;

namespace RenraTix.Core
{
    /// <summary>
    /// Marks a class with the interface the container registers it as.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DependencyAttribute : Attribute
    {
        public DependencyAttribute(Type serviceType)
        {
            ServiceType = serviceType;
        }

        public Type ServiceType { get; }
    }
}
