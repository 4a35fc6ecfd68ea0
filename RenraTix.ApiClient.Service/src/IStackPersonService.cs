/*
 * Declares one asynchronous call that takes an XML string and yields a StackEmployeeRepsentation.
 */
using RenraTix.Models.Reprensentation;
using System.Threading.Tasks;

namespace RenraTix.ApiClient.Service
{
    public interface IStackPersonService
    {
        Task<StackEmployeeRepsentation> ExecuteUpdate(string xmlStr);

    }
}
