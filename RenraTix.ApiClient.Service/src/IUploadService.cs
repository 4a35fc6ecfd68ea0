/*
 * Declares one asynchronous call that takes an XML string and yields an UploadRepsentation.
 */
using RenraTix.Models.Reprensentation;
using System.Threading.Tasks;

namespace RenraTix.ApiClient.Service
{
   public interface  IUploadService
    {
        Task<UploadRepsentation> ExecuteUpdate(string xmlStr);
    }
}
