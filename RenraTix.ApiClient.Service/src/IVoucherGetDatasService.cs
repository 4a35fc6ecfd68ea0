/*
 * Declares asynchronous calls that take an XML string, a VoucherGetDataModel or a ready string.
 * All but ExecuteUpdate also take a url. They yield a PortRepsentation, voucher result models or a
 * raw string, and two synchronous overloads turn either model into a string.
 */
using RenraTix.Models.Dto;
using RenraTix.Models.Reprensentation;
using System.Threading.Tasks;

namespace RenraTix.ApiClient.Service
{
    public interface IVoucherGetDatasService
    {
        Task<PortRepsentation> ExecuteUpdate(string xmlStr);

        Task<PortRepsentation> ExecuteUpdateByUrl(string xmlStr,string url);

        string GetOpitonObjJson(VoucherGetDataModel formData);

        string GetOpitonObjJson(RetVoucherDataModel formData);

        /// <summary>
        /// This overload takes the model, while the next takes a string that is already built.
        /// </summary>
        Task<RetVoucherDataModel> ExecuteUpdateJsonByUrl(VoucherGetDataModel data, string url);

        Task<RetVoucherDataModel> ExecuteUpdateJsonByUrl(string jsonStr, string url);

        Task<RetVoucherSumDataModel> ExecuteUpdateSumJsonByUrl(string jsonStr, string url);

        /// <summary>
        /// Yields a plain string instead of a typed model.
        /// </summary>
        Task<string> ExecuteGetDataJsonByUrl(string jsonStr, string url);

        Task<RetVoucherDataDetailsModel> ExecuteGetDataDetailsJsonByUrl(string jsonStr, string url);
    }
}
