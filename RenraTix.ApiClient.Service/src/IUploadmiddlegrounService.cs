/*
 * Declares synchronous calls that take an UploadmiddlegrounModel and yield a ReturnData, plus
 * string helpers for the URL, the model and a ReturnData. ExecuteUpdateAt adds sIP, and
 * ExecuteUpdateAt1 puts ncount and codes before it.
 */
using RenraTix.Models.Dto;
using System.Threading.Tasks;

namespace RenraTix.ApiClient.Service
{
    public interface IUploadmiddlegrounService
    {
        /// <summary>
        /// 中景摄像头上传抓拍图片
        /// </summary>
        ReturnData ExecuteUpdate(UploadmiddlegrounModel paramList);

        ReturnData ExecuteUpdateAt(UploadmiddlegrounModel data, string sIP);

        ReturnData ExecuteUpdateAt1(UploadmiddlegrounModel data, int ncount, string codes, string sIP);

        string GetUrl();
        string GetOpitonObjJson(UploadmiddlegrounModel updateModel);
        string GetReturnObjJson(ReturnData returnModel);

        /// <summary>
        /// This is the only asynchronous member, and it takes an XML string instead of a model.
        /// </summary>
        Task<ReturnData> ExecuteUpdateInfo(string xmlStr);
    }
}
