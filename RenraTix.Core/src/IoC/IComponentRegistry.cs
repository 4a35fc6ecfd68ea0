namespace RenraTix.Core.IoC
{
    /// <summary>
    /// Found by AutoRegister's scan; registries with a lower Priority configure first.
    /// </summary>
    public interface IComponentRegistry
    {
        int Priority { get; }

        void Configure(IComponentContainerConfigurator configurator);
    }
}
