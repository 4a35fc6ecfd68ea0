/*
 * Declares two asynchronous calls that take an XML string and yield a PortRepsentation;
 * ExecuteUpdateAt also takes sIPPort, and outert is true when the caller omits it.
 */
using System.Threading.Tasks;
using RenraTix.Models.Reprensentation;

namespace RenraTix.ApiClient.Service
{
    public interface ITerminalPortService
    {
        Task<PortRepsentation> ExecuteUpdate(string xmlStr);

        Task<PortRepsentation> ExecuteUpdateAt(string xmlStr, string sIPPort, bool outert = true);  

      
    }
}
