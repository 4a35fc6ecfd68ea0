/*
 * Discovers component registries and runs them to fill a Unity container. Assemblies are gathered
 * from the base directory, and their types are exposed through a type source that is itself
 * registered as an instance. Every concrete IComponentRegistry type is registered by name. All of
 * these registries are then resolved and configured in ascending Priority order.
 */
using Unity;
using RenraTix.Core.IoC;
using System.Linq;
using System.Reflection;

namespace RenraTix.Ioc.Unity
{
    public static class UnityComponentContainerConfiguratorExtensions
    {
        public static void AutoRegister(this UnityComponentContainerConfigurator unityComponentContainerConfigurator)
        {
            IAssemblySourceBuilder assemblySourceBuilder = new AssemblySourceBuilder();

            // Only assemblies in the base directory whose name contains "RenraTix" are scanned, and
            // the match is case-sensitive.
            assemblySourceBuilder.IncludeAssembliesInBaseDirectory(assembly => assembly.GetName().Name.Contains("RenraTix"));

            var assemblySource = assemblySourceBuilder.Build();

            ITypeSource typeSource = new TypeSource(assemblySource);

            // Registered before any registry runs, so registries can resolve the type source while
            // configuring.
            unityComponentContainerConfigurator.UnityContainer.RegisterInstance<ITypeSource>(typeSource);

            // Interfaces count as abstract in reflection, so only concrete classes pass. Null
            // entries are skipped before IsAbstract is read.
            var componentRegistryTypes = typeSource.GetTypes().Where(type => type != null && !type.IsAbstract &&
                typeof (IComponentRegistry).IsAssignableFrom(type));

            foreach (
                var componentTypeRegistry in componentRegistryTypes)
            {
                // Each registration is named after the type's simple name. Two registry types with
                // the same simple name in different namespaces therefore share one registration
                // name and collide.
                unityComponentContainerConfigurator.UnityContainer.RegisterType(
                    typeof (IComponentRegistry), componentTypeRegistry, componentTypeRegistry.Name);
            }

            var components = unityComponentContainerConfigurator.UnityContainer.ResolveAll<IComponentRegistry>();

            // OrderBy is ascending and stable: with priorities 10, 0, 10, the registry with 0
            // configures first and the two with 10 keep their resolved order.
            var orderedComponents = components.OrderBy(componentRegistry => componentRegistry.Priority);

            foreach (var component in orderedComponents)
            {
                // Every registry receives the same configurator, so its registrations land in the
                // container the finished engine later resolves from.
                component.Configure(unityComponentContainerConfigurator);
            }
        }
    }
}
