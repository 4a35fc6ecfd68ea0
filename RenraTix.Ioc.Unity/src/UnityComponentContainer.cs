/*
 * Adapts a Unity container to the IEngine lookup contract by forwarding each resolve call straight
 * to the wrapped container. The calls come in plain, name-qualified and all-of-a-type variants.
 * The TryResolve overloads turn any exception raised during resolution into a false result with a
 * null out value. Callers can therefore probe for a component without writing their own try/catch.
 * The container is supplied from outside and only read here, so registrations must already have
 * been made on it, for example through the configurator.
 */
using Unity;
using RenraTix.Core.IoC;
using System.Collections.Generic;

namespace RenraTix.Ioc.Unity
{
    public class UnityComponentContainer : IEngine
    {
        /// <summary>
        /// Shared with whoever created it; this class never registers anything, it only resolves.
        /// </summary>
        private readonly IUnityContainer unityContainer;

        public UnityComponentContainer(IUnityContainer unityContainer)
        {
            this.unityContainer = unityContainer;
        }

        public TComponent Resolve<TComponent>()
        {
            return unityContainer.Resolve<TComponent>();
        }

        public TComponent Resolve<TComponent>(string componentName)
        {
            return unityContainer.Resolve<TComponent>(componentName);
        }

        public IEnumerable<TComponent> ResolveAll<TComponent>()
        {
            return unityContainer.ResolveAll<TComponent>();
        }

        public object Resolve(System.Type componentType)
        {
            return unityContainer.Resolve(componentType);
        }

        public object Resolve(System.Type componentType, string componentName)
        {
            return unityContainer.Resolve(componentType, componentName);
        }

        public IEnumerable<object> ResolveAll(System.Type componentType)
        {
            return unityContainer.ResolveAll(componentType);
        }

        /// <summary>
        /// The bare catch covers every failure, including ones thrown by a component's own
        /// constructor, so a false result does not mean the type was unregistered.
        /// </summary>
        public bool TryResolve(System.Type componentType, out object componentInstance)
        {
            try
            {
                componentInstance = unityContainer.Resolve(componentType);
                return true;
            }
            catch
            {
                componentInstance = null;
                return false;
            }
        }

        public bool TryResolve(System.Type componentType, string componentName, out object componentInstance)
        {
            try
            {
                componentInstance = unityContainer.Resolve(componentType, componentName);
                return true;
            }
            catch
            {
                componentInstance = null;
                return false;
            }
        }

        /// <summary>
        /// Distinguished from the single-instance overload only by the out parameter's type. A
        /// failure while building any member of the set yields null rather than an empty sequence.
        /// </summary>
        public bool TryResolve(System.Type componentType, out IEnumerable<object> componentInstances)
        {
            try
            {
                componentInstances = unityContainer.ResolveAll(componentType);
                return true;
            }
            catch
            {
                componentInstances = null;
                return false;
            }
        }
    }
}
