/*
 * Declares one asynchronous call that takes an XML string and yields a SignOutRepsentation.
 */
using RenraTix.Models.Reprensentation;
using System.Threading.Tasks;

namespace RenraTix.ApiClient.Service
{
    public interface ISignOutService
    {
        Task<SignOutRepsentation> ExecuteUpdate(string xmlStr);
    }
}
