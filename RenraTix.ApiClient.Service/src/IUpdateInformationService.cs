/*
 * Declares three synchronous calls that take an UpdData2 and return an UpdateClientReturn, plus a
 * status call from UpdateProgramReq to UpdateProgramRes. Two string helpers cover GetUrl and a
 * BaseVersion7, and ExecuteUpdateInfo is the only asynchronous, XML-string call.
 */
using RenraTix.Models.Dto;
using RenraTix.Models.Reprensentation;
using System.Threading.Tasks;

namespace RenraTix.ApiClient.Service
{
    public interface IUpdateInformationService
    {
        UpdateClientReturn ExecuteUpdate(UpdData2 paramList);
        UpdateProgramRes ExecuteUpdateStatusInfo(UpdateProgramReq paramList);

        UpdateClientReturn ExecuteUpdateAt(UpdData2 data,string sIP);

        /// <summary>
        /// Same input as ExecuteUpdateAt, with ncount and codes placed before sIP.
        /// </summary>
        UpdateClientReturn ExecuteUpdateAt1(UpdData2 data,int ncount,string codes,string sIP);

        string GetUrl();

        string GetOpitonObjJson(BaseVersion7 updateModel);


        Task<UpdateRepsentation> ExecuteUpdateInfo(string xmlStr);
    }
}
