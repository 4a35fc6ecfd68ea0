/*
 * Declares synchronous calls for an UnafePicData: a string conversion, an upload taking sname, a
 * header and surl, and GetUrl.
 */
using RenraTix.Models.Dto;

namespace RenraTix.ApiClient.Service
{
    public interface IUploadUnafePicService
    {
        string ObjectToJson(UnafePicData data);

        UploadUnsafePicReprensentation ExecuteUpdate(string sname, UnafePicData data,
            UploadUnsafePicHeader header, string surl);

        string GetUrl();

    }
}
