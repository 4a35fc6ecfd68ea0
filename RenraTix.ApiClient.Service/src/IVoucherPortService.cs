/*
 * Declares one asynchronous call that takes an XML string and yields a PortRepsentation.
 */
using RenraTix.Models.Reprensentation;
using System.Threading.Tasks;

namespace RenraTix.ApiClient.Service
{
    public interface IVoucherPortService
    {
        Task<PortRepsentation> ExecuteUpdate(string xmlStr);
    }
}
