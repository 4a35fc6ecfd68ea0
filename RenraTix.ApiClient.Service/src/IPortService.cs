using System.Threading.Tasks;
using RenraTix.Models.Reprensentation;

namespace RenraTix.ApiClient.Service
{
    public interface IPortService
    {
        Task<PortRepsentation> ExecuteUpdate(string xmlStr);

        Task<SearchPortReprensentation> ExecuteUpdateJson(string xmlStr, SearchCodePortReprensentation scpr);

        Task<PortRepsentation> ExecuteUpdateByUrl(string xmlStr, string url);

        /// <summary>
        /// Switches to the host in sIPPort after three failures in a row; outert false forbids
        /// the switch.
        /// </summary>
        Task<PortRepsentation> ExecuteUpdateAt(string xmlStr, string sIPPort, bool outert = true);

        Task<SearchPortReprensentation> ExecuteUpdateJsonAt(string xmlStr, SearchCodePortReprensentation scpr, string sIPPort, bool outert = true);
    }
}
