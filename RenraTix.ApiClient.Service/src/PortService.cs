/*
 * Posts port queries to a remote HTTP service through one RestClient, and turns the XML or JSON
 * replies into PortRepsentation or SearchPortReprensentation objects. The constructor records the
 * client's base URL as the start URL and cuts out its host:port part. Both are kept in static
 * fields, so every instance shares them and the last one constructed wins. The two At methods
 * count non-OK replies in the static urlCount. On every third one they swap currentUrl between the
 * start server and a caller-given backup host:port through GetUrl, then retry once.
 * ExecuteUpdateByUrl and the At methods overwrite the client's BaseUrl, so ExecuteUpdate and
 * ExecuteUpdateJson post to whichever address was set last.
 */
using log4net;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using RenraTix.Core;
using RenraTix.Models.Reprensentation;

namespace RenraTix.ApiClient.Service
{
    public class PortService : IPortService
    {
        /// <summary>
        /// The client is passed in and changed here (timeouts, BaseUrl), so any other holder of the
        /// same RestClient sees those changes.
        /// </summary>
        private readonly RestClient _client;

        public  ILog log = LogManager.GetLogger("ELLEVO Log");

        /// <summary>
        /// Static: holds the base URL of the most recently constructed instance, and is what GetUrl
        /// returns when switching back from a backup.
        /// </summary>
        private static string starturl = "";
        /// <summary>
        /// Per instance: the address the At methods post to. It starts equal to starturl and is
        /// moved between the start and backup URLs by the failover logic.
        /// </summary>
        private  string currentUrl = "";
        /// <summary>
        /// Static count of non-OK replies, shared by both At methods. Reaching 4 triggers a server
        /// switch and resets it to 1.
        /// </summary>
        private static int urlCount = 1;
        /// <summary>
        /// Static host:port of the start URL, used to tell whether currentUrl still points at the
        /// start server.
        /// </summary>
        private static string startIPPort = "";
        public PortService(RestClient client)
        {
            _client = client;
            _client.Timeout = 3000;//设置请求超时时间
            _client.ReadWriteTimeout = 3000;//设置读写超时时间
            // Uri.ToString adds a trailing slash to an empty path, so a base made of only scheme
            // and host:port still has a slash to cut at below.
            currentUrl = _client.BaseUrl.ToString();
            starturl = currentUrl;
            string tstart = starturl;
            string proto = "http://";
            string purl = "";
            // Strips the scheme. A base with any other scheme leaves purl empty, so startIPPort
            // becomes empty, and every later currentUrl.Contains(startIPPort) test is true.
            if(tstart.StartsWith("http://"))
            {
                proto = "http://";
                purl = tstart.Substring(proto.Length);
            }
            else if (tstart.StartsWith("https://"))
            {
                proto = "https://";
                purl = tstart.Substring(proto.Length);
            }
            // Keeps only what precedes the first slash. A base with scheme http, host primary:8080
            // and path /api/port gives startIPPort = primary:8080.
            if(purl.Contains("/"))
            {
                purl = purl.Substring(0, purl.IndexOf('/'));
            }
            startIPPort = purl;
        }

        /// <summary>
        /// 分拣维度不传报文头
        /// </summary>
        public async Task<PortRepsentation> ExecuteUpdate(string xmlStr)
        {
            try
            {
                RestRequest request = new RestRequest();
                request.RequestFormat = DataFormat.Xml;
                request.AddParameter("text/xml", xmlStr, ParameterType.RequestBody);
                // Posts to the client's current BaseUrl, which ExecuteUpdateByUrl or an At method
                // may have changed.
                var response = await _client.ExecutePostTaskAsync(request);
                log.InfoFormat("ExecutePostTaskAsync(获取格口号接口返回值)  StatusCode: {0}  Content: {1}", response.StatusCode, response.Content);
                // A non-OK status returns null, while an exception returns an empty object, so
                // callers can tell the two failures apart.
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

        public async Task<SearchPortReprensentation> ExecuteUpdateJson(string xmlStr, SearchCodePortReprensentation scpr)
        {
            // Sends the given string, or the JSON form of scpr when the string is null, as an
            // application/json body. It blocks on the post's Result and has no try/catch, so
            // exceptions reach the caller.
            RestRequest restRequest = new RestRequest();
            restRequest.RequestFormat = DataFormat.Xml;
            restRequest.Method = Method.POST;
            if (xmlStr == null && scpr != null)
            {
                xmlStr = JsonConvert.SerializeObject(scpr);
            }
            restRequest.AddParameter("application/json", xmlStr, ParameterType.RequestBody);
            IRestResponse irestResponse = _client.ExecutePostTaskAsync(restRequest).Result;
            if (irestResponse.StatusCode != HttpStatusCode.OK)
            {
                log.ErrorFormat("get {0} response from service!URL:{1}", irestResponse.StatusCode, _client.BaseUrl.ToString());
                return null;
            }
            else
            {
                if (irestResponse == null)
                    return null;
                return JsonConvert.DeserializeObject<SearchPortReprensentation>(irestResponse.Content);
            }
        }

        public async Task<PortRepsentation> ExecuteUpdateByUrl(string xmlStr, string url)
        {
            try
            {
                // The new base stays on the client after the call, so later ExecuteUpdate calls
                // also go to url. A null or malformed url throws inside the try and yields an
                // empty PortRepsentation.
                _client.BaseUrl = new Uri(url);
                RestRequest request = new RestRequest();
                request.RequestFormat = DataFormat.Xml;
                request.AddParameter("text/xml", xmlStr, ParameterType.RequestBody);
                var response = await _client.ExecutePostTaskAsync(request);
                log.InfoFormat("ExecutePostTaskAsync(获取格口号接口返回值)Url:{2}  StatusCode: {0}  Content: {1}", response.StatusCode, response.Content, url);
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

        /// <summary>
        /// Builds the failover address by keeping the scheme and path of starturl and putting
        /// sIPPort in as host:port. An empty sIPPort means switch back, and returns starturl
        /// unchanged.
        /// </summary>
        private string GetUrl(string sIPPort)
        {
            try{
            if (string.IsNullOrEmpty(sIPPort))
            {
            log.InfoFormat("还原查询格口备用服务器，已经错误执行:“"+ urlCount.ToString()+ "” URL： "+ starturl);
            return starturl;
            }
            string tstart = starturl;
            string proto = "http://";
            string purl = "";
            if (tstart.StartsWith("http://"))
            {
            proto = "http://";
            purl = tstart.Substring(proto.Length);
            }
            else if (tstart.StartsWith("https://"))
            {
            proto = "https://";
            purl = tstart.Substring(proto.Length);
            }
            if (purl.Contains("/"))
            {
            // Unlike the constructor, this keeps the slash and everything after it. With starturl
            // of scheme http, host primary:8080 and path /api/port, and sIPPort backup:9090, the
            // result is the http scheme plus backup:9090/api/port.
            purl = purl.Substring(purl.IndexOf('/'));
            }
            log.InfoFormat("切换查询格口备用服务器，已经错误执行:“" + urlCount.ToString() + "”次， URL： "+ proto + sIPPort + purl);
            return proto + sIPPort + purl;
            }
            catch (Exception tex)
            {
                log.Error(tex);
                // An empty string stored in currentUrl makes the next new Uri(currentUrl) throw.
                return "";
            }
        }

        /// <summary>
        /// 分拣维度不传报文头
        /// </summary>
        public async Task<PortRepsentation> ExecuteUpdateAt(string xmlStr,string sIPPort,bool outert=true)
        {
            try
            {
                RestRequest request = new RestRequest();
                request.RequestFormat = DataFormat.Xml;
                request.AddParameter("text/xml", xmlStr, ParameterType.RequestBody);
                // Resets the client to this instance's currentUrl, which overrides any base left
                // by ExecuteUpdateByUrl.
                _client.BaseUrl = new Uri(currentUrl);
                var response = await _client.ExecutePostTaskAsync(request);
                log.InfoFormat("ExecutePostTaskAsync(普通矩阵获取格口号接口返回值)切换IP次数:“" + urlCount.ToString() + "”  StatusCode: {0}  Content: {1}", response.StatusCode, response.Content);
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    log.ErrorFormat("普通矩阵获取格口时未获取到接口对象!URL:{1}", response.StatusCode,_client.BaseUrl.ToString());
                    // With urlCount at 1, the first two failures raise it to 2 and 3 and return
                    // null. The third raises it to 4, resets it to 1 and goes on to the switch
                    // below.
                    urlCount++;
                    if(urlCount < 4)
                    {
                        return null;
                    }
                    urlCount = 1;
                    // outert is true only for the outer call. The retry passes false, so one
                    // request switches servers at most once and recurses no further.
                    if(outert && !string.IsNullOrEmpty(sIPPort))
                    {
                    string tipp = sIPPort;
                    // If currentUrl is still on the start server, move to the backup host:port. If
                    // it is already on the backup, pass empty so GetUrl returns the start URL.
                    if (currentUrl.Contains(startIPPort))
                    {
                        tipp = sIPPort;
                    }
                    else
                    {
                        tipp = "";
                    }
                    currentUrl = GetUrl(tipp);
                    // The retry is not awaited; reading Result blocks until it ends. Inside it,
                    // urlCount starts again at 1, so a failed retry only raises it to 2 and
                    // returns null.
                    var retry = ExecuteUpdateAt(xmlStr, sIPPort,false);
                    // A retry counts as good only with data, res and a non-empty st. op then
                    // records the address that answered.
                    if (retry != null && retry.Result != null && retry.Result.data != null && retry.Result.res != null && !string.IsNullOrEmpty(retry.Result.st))
                    {
                        PortRepsentation retryResult = retry.Result;
                        retryResult.isPortOK = true;
                        retryResult.op = currentUrl;
                        return retryResult;
                    }
                    return null;
                    }
                    else
                    {
                        // With no backup given, or inside the retry, the third failure points
                        // later calls back to the start URL.
                        currentUrl = starturl;
                        return null;
                    }
                }

                // An OK reply is marked isPortOK only when it has data and a non-empty st;
                // otherwise an empty object is returned. A success does not reset urlCount, so
                // failures spread over many calls still add up to a switch.
                PortRepsentation portResult = XmlHelper.XmlDeserialize<PortRepsentation>(response.Content, Encoding.UTF8);
                if (portResult != null && portResult.data !=null && !string.IsNullOrEmpty(portResult.st))
                {
                    portResult.isPortOK = true;
                    portResult.op = currentUrl;
                    return portResult;
                }
                return new PortRepsentation();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return new PortRepsentation();
            }
        }

        /// <summary>
        /// Runs the same failover for a JSON query and shares urlCount and currentUrl with
        /// ExecuteUpdateAt, so failures of both methods count toward the same switch. Unlike
        /// ExecuteUpdateAt, it awaits its retry, treats a non-null Code as success and has no
        /// try/catch.
        /// </summary>
        public async Task<SearchPortReprensentation> ExecuteUpdateJsonAt(string xmlStr, SearchCodePortReprensentation scpr, string sIPPort, bool outert = true)
        {
            RestRequest restRequest = new RestRequest();
            restRequest.RequestFormat = DataFormat.Xml;
            restRequest.Method = Method.POST;
            if (xmlStr == null && scpr != null)
                xmlStr = JsonConvert.SerializeObject(scpr);
            restRequest.AddParameter("application/json", xmlStr, ParameterType.RequestBody);
            // Rebuilt from currentUrl each call so a switch done by either At method is used here
            // too.
            _client.BaseUrl = new Uri(currentUrl);
            IRestResponse irestResponse = await _client.ExecutePostTaskAsync(restRequest);
            log.InfoFormat("ExecutePostTaskAsync(交叉带获取格口号接口返回值)切换IP次数:“" + urlCount.ToString() + "”  StatusCode: {0}  Content: {1}", irestResponse.StatusCode, irestResponse.Content);
            if (irestResponse.StatusCode != HttpStatusCode.OK)
            {
                log.ErrorFormat("交叉带获取格口时未获取到接口对象!URL:{1}", irestResponse.StatusCode, _client.BaseUrl.ToString());
                ++urlCount;
                if (urlCount < 4)
                    return null;
                urlCount = 1;
                if (outert && !string.IsNullOrEmpty(sIPPort))
                {
                    string str = sIPPort;
                    // As in ExecuteUpdateAt: when currentUrl is off the start server, the empty
                    // string makes GetUrl return starturl.
                    if (!currentUrl.Contains(startIPPort))
                        str = "";
                    currentUrl = GetUrl(str);
                    SearchPortReprensentation testPort = await ExecuteUpdateJsonAt(xmlStr, scpr, sIPPort, false);
                    if (testPort != null && testPort.Code != null)
                        return testPort;
                    return null;
                }
                currentUrl = starturl;
                return null;
            }
            SearchPortReprensentation searchPortReprensentation = JsonConvert.DeserializeObject<SearchPortReprensentation>(irestResponse.Content);
            // An OK reply whose JSON has no Code also returns null, without touching urlCount.
            if (searchPortReprensentation != null && searchPortReprensentation.Code != null)
                return searchPortReprensentation;
            return null;
        }
    }
}
