/*
 * Exposes registration on a Unity container through IComponentContainerConfigurator and builds one
 * process-wide engine on first demand. GetConfiguredComponentContainer triggers a lazy factory
 * that creates a fresh container and wraps it in a configurator. The factory then runs
 * AutoRegister so that discovered component registries add their registrations. Only after that
 * does it wrap the same container in an engine for resolving. Each register method forwards to
 * Unity unchanged, mapping the generic and Type-based overloads, with or without a name, one to
 * one onto Unity's calls.
 */
using Unity;
using RenraTix.Core.IoC;
using System;

namespace RenraTix.Ioc.Unity
{
    public class UnityComponentContainerConfigurator : IComponentContainerConfigurator
    {
        private readonly IUnityContainer unityContainer;

        /// <summary>
        /// Lazy in its default thread-safe mode runs this factory at most once, even under
        /// concurrent first calls. If the factory throws, that exception is cached and rethrown on
        /// every later access.
        /// </summary>
        private static readonly Lazy<IEngine> _componentContainer = new Lazy<IEngine>(() =>
        {
            var container = new UnityContainer();
            var componentContainerConfigurator = new UnityComponentContainerConfigurator(container);
            componentContainerConfigurator.AutoRegister();
            return new UnityComponentContainer(container);
        });

        /// <summary>
        /// Lets AutoRegister and the registries reach the underlying container directly, for
        /// example to register the type source as an instance.
        /// </summary>
        public IUnityContainer UnityContainer
        {
            get { return unityContainer; }
        }

        public UnityComponentContainerConfigurator(IUnityContainer unityContainer)
        {
            this.unityContainer = unityContainer;
        }

        /// <summary>
        /// The first call pays for the assembly scan and every registry's configuration, and later
        /// calls return the same engine.
        /// </summary>
        public static IEngine GetConfiguredComponentContainer()
        {
            return _componentContainer.Value;
        }

        public void RegisterType<TComponent>()
        {
            unityContainer.RegisterType<TComponent>();
        }

        public void RegisterType<TComponent>(string componentName)
        {
            unityContainer.RegisterType<TComponent>(componentName);
        }

        public void RegisterType<TComponentFrom, TComponentTo>() where TComponentTo : TComponentFrom
        {
            unityContainer.RegisterType<TComponentFrom, TComponentTo>();
        }

        public void RegisterType<TComponentFrom, TComponentTo>(string componentName) where TComponentTo : TComponentFrom
        {
            unityContainer.RegisterType<TComponentFrom, TComponentTo>(componentName);
        }

        public void RegisterType(System.Type componentType)
        {
            unityContainer.RegisterType(componentType);
        }

        public void RegisterType(System.Type componentType, string componentName)
        {
            unityContainer.RegisterType(componentType, componentName);
        }

        public void RegisterType(System.Type componentFrom, System.Type componentTo)
        {
            unityContainer.RegisterType(componentFrom, componentTo);
        }

        public void RegisterType(System.Type componentFrom, System.Type componentTo, string componentName)
        {
            unityContainer.RegisterType(componentFrom, componentTo, componentName);
        }

        public void RegisterInstance<TComponent>(TComponent componentInstance)
        {
            unityContainer.RegisterInstance(componentInstance);
        }

        /// <summary>
        /// Unity's overload takes the name before the instance, so the arguments are passed in the
        /// reverse of this method's parameter order.
        /// </summary>
        public void RegisterInstance<TComponent>(TComponent componentInstance, string componentInstanceName)
        {
            unityContainer.RegisterInstance(componentInstanceName, componentInstance);
        }
    }
}
