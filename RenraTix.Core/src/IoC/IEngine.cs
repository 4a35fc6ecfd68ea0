/*
 * This is the reading side of the configured container. It resolves one component by type, or by
 * type and registered name, or all components of a type. The TryResolve forms return a bool beside
 * an out value.
 */
using System;
using System.Collections.Generic;

namespace RenraTix.Core.IoC
{
    /// <summary>
    /// The configured container, as its callers resolve from it.
    /// </summary>
    public interface IEngine
    {
        TComponent Resolve<TComponent>();

        TComponent Resolve<TComponent>(string componentName);

        IEnumerable<TComponent> ResolveAll<TComponent>();

        object Resolve(Type componentType);

        object Resolve(Type componentType, string componentName);

        IEnumerable<object> ResolveAll(Type componentType);

        bool TryResolve(Type componentType, out object componentInstance);

        bool TryResolve(Type componentType, string componentName, out object componentInstance);

        /// <summary>
        /// This overload differs from the one above only in its out parameter's type, so a caller
        /// picks it by passing an IEnumerable&lt;object&gt; variable.
        /// </summary>
        bool TryResolve(Type componentType, out IEnumerable<object> componentInstances);
    }
}
