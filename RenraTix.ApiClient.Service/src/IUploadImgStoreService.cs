/*
 * Declares three synchronous calls that take an UploadImgStoreModel and yield an
 * UploadImgStoreReprensentation, plus GetUrl.
 */
using RenraTix.Models.Dto;
using RenraTix.Models.Reprensentation;

namespace RenraTix.ApiClient.Service
{
    public interface IUploadImgStoreService
    {
        UploadImgStoreReprensentation ExecuteUpdate(UploadImgStoreModel paramList);

        /// <summary>
        /// Adds an sIP string to the plain ExecuteUpdate input.
        /// </summary>
        UploadImgStoreReprensentation ExecuteUpdateAt(UploadImgStoreModel data, string sIP);

        /// <summary>
        /// Takes the same arguments as ExecuteUpdateAt, plus ncount and codes placed before sIP.
        /// </summary>
        UploadImgStoreReprensentation ExecuteUpdateAt1(UploadImgStoreModel data, int ncount, string codes, string sIP);

        string GetUrl();
    }
}
