/*
 * Declares one asynchronous call that takes an XML string and yields an UpdateInfoRepsentation.
 */
using RenraTix.Models.Reprensentation;
using System.Threading.Tasks;

namespace RenraTix.ApiClient.Service
{
    public interface IUpdateInfoService
    {
        Task<UpdateInfoRepsentation> ExecuteUpdate(string xmlStr);
    }
}
