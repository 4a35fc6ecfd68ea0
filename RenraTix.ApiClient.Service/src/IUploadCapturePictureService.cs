/*
 * Declares synchronous calls for an UploadCapturePicture: one that turns it into a string, one
 * that sends it with a sign string and an optional url, and GetUrl.
 */
using RenraTix.Models.Reprensentation;

namespace RenraTix.ApiClient.Service
{
    public interface IUploadCapturePictureService
    {
        string GetOpitonObjJson(UploadCapturePicture data);

        UploadCapturePictureReprensentation ExecuteUpdate(UploadCapturePicture data, string sign,string url = "");

        string GetUrl();
       
    }
}
