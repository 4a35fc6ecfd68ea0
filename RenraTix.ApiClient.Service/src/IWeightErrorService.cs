/*
 * Declares a synchronous call that takes scode, a double dweight and surl and yields a
 * WeightErrorReprensentation, plus GetUrl.
 */
using RenraTix.Models.Dto;

namespace RenraTix.ApiClient.Service
{
    public interface IWeightErrorService
    {
        WeightErrorReprensentation ExecuteUpdate(string scode, double dweight, string surl);

        string GetUrl();
    }
}
