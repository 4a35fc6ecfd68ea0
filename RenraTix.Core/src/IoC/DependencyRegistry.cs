/*
 * Goes through every type the type source yields and registers it once for each Dependency
 * attribute it carries. The attribute's type is the service and the class is the implementation. A
 * class without the attribute is passed over.
 */
namespace RenraTix.Core.IoC
{
    /// <summary>
    /// Registers every scanned class marked [Dependency(typeof(I))] as I.
    /// </summary>
    public class DependencyRegistry : IComponentRegistry
    {
        private readonly ITypeSource typeSource;

        public DependencyRegistry(ITypeSource typeSource)
        {
            this.typeSource = typeSource;
        }

        public int Priority
        {
            get { return 0; }
        }

        public void Configure(IComponentContainerConfigurator configurator)
        {
            foreach (var type in typeSource.GetTypes())
            {
                // Passing false means only attributes written on the class itself count, so a
                // subclass of a marked class is not registered by its parent's mark.
                foreach (DependencyAttribute dependency in type.GetCustomAttributes(typeof(DependencyAttribute), false))
                {
                    configurator.RegisterType(dependency.ServiceType, type);
                }
            }
        }
    }
}
