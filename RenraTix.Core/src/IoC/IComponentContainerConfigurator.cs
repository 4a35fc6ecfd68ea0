/*
 * Each IComponentRegistry's Configure receives this and records which implementation type or fixed
 * instance answers a service. A registration can be given a name, which the named Resolve
 * overloads of IEngine then ask for.
 */
using System;

namespace RenraTix.Core.IoC
{
    /// <summary>
    /// What a registry may register on the container.
    /// </summary>
    public interface IComponentContainerConfigurator
    {
        void RegisterType<TComponent>();

        void RegisterType<TComponent>(string componentName);

        /// <summary>
        /// The constraint makes the compiler check that the target type implements the service; the
        /// Type-based overloads below have no such check.
        /// </summary>
        void RegisterType<TComponentFrom, TComponentTo>() where TComponentTo : TComponentFrom;

        void RegisterType<TComponentFrom, TComponentTo>(string componentName) where TComponentTo : TComponentFrom;

        void RegisterType(Type componentType);

        void RegisterType(Type componentType, string componentName);

        void RegisterType(Type componentFrom, Type componentTo);

        void RegisterType(Type componentFrom, Type componentTo, string componentName);

        void RegisterInstance<TComponent>(TComponent componentInstance);

        void RegisterInstance<TComponent>(TComponent componentInstance, string componentInstanceName);
    }
}
