/*
 * Builds the configured container and checks which types it resolves and that instances share a
 * client.
 */
using RenraTix.ApiClient.Service;
using RenraTix.Dao.PublicVar;
using RenraTix.Ioc.Unity;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// The tests run in the collection whose fixture points ImageStoreURL in config.ini at a local
    /// server.
    /// </summary>
    [Collection("SortServer")]
    public class ContainerTests
    {
        [Fact]
        public void ConfiguredContainerResolvesTheUploadServiceOnOneSharedClient()
        {
            var container = UnityComponentContainerConfigurator.GetConfiguredComponentContainer();

            var first = container.Resolve<IUploadUnafePicService>();
            var second = container.Resolve<IUploadUnafePicService>();

            Assert.IsType<UploadUnafePicService>(first);
            // GetUrl must return the configured image store URL in lower case.
            Assert.Equal(AppSettings.ImageStoreURL.ToLower(), first.GetUrl());
            // The two resolved services are separate calls, but their private clients must be the
            // same object.
            Assert.Same(Client(first), Client(second));
        }

        [Fact]
        public void TryResolveOfAnUnregisteredInterfaceIsFalseWithNoInstance()
        {
            var container = UnityComponentContainerConfigurator.GetConfiguredComponentContainer();

            // An interface with no registration must give false and leave the out value null
            // rather than throwing.
            Assert.False(container.TryResolve(typeof(IVoucherPortService), out object instance));
            Assert.Null(instance);
        }

        private static object Client(IUploadUnafePicService service)
        {
            // Reads the private field by name; if the field is renamed, GetField returns null and
            // this call throws.
            return typeof(UploadUnafePicService).GetField("_client", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(service);
        }
    }
}
