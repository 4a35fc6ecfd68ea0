/*
 * Posts an XML body to the service at the client's base URL with 3-second timeouts, and parses the
 * reply into a PortRepsentation.
 */
using System;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using log4net;
using RenraTix.Core;
using RenraTix.Models.Reprensentation;
using RestSharp;

namespace RenraTix.ApiClient.Service
{
    public class VoucherPortService : IVoucherPortService
    {
        private readonly RestClient _client;

        public  ILog log = LogManager.GetLogger("ELLEVO Log");

        public VoucherPortService(RestClient client)
        {
            _client = client;
            _client.Timeout = 3000;//设置请求超时时间
            _client.ReadWriteTimeout = 3000;//设置读写超时时间
        }

        public async Task<PortRepsentation> ExecuteUpdate(string xmlStr)
        {
            try
            {
                RestRequest request = new RestRequest();
                request.RequestFormat = DataFormat.Xml;
                request.AddParameter("text/xml", xmlStr, ParameterType.RequestBody);
                // The base is never changed here, so every call goes to the URL the client was
                // configured with.
                var response = await _client.ExecutePostTaskAsync(request);
                log.InfoFormat("ExecutePostTaskAsync(发车凭证接口返回值)  StatusCode: {0}  Content: {1}", response.StatusCode, response.Content);
                // A non-OK status gives null, while any exception is logged and gives an empty
                // object, so callers can tell the two failures apart.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    return null;
                }
                return XmlHelper.XmlDeserialize<PortRepsentation>(response.Content, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return new PortRepsentation();
            }
        }
    }
}
