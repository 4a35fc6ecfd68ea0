using RenraTix.Core.IoC;
using RenraTix.Dao.PublicVar;
using RestSharp;

namespace RenraTix.ApiClient.Service
{
    /// <summary>
    /// Registers one RestClient on the configured image store, shared by every service the
    /// container builds.
    /// </summary>
    public class RestClientRegistry : IComponentRegistry
    {
        public int Priority
        {
            get { return 0; }
        }

        public void Configure(IComponentContainerConfigurator configurator)
        {
            configurator.RegisterInstance(new RestClient(AppSettings.ImageStoreURL));
        }
    }
}
