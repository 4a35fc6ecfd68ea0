/*
 * Declares one asynchronous call that takes an XML string and yields an UpdateRepsentation.
 */
using RenraTix.Models.Reprensentation;
using System.Threading.Tasks;

namespace RenraTix.ApiClient.Service
{
    public interface IUpdateService
    {
        Task<UpdateRepsentation> ExecuteUpdate(string xmlStr); 
    }
}
