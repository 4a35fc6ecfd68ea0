/*
 * Uploads manually chosen port numbers as XML, using the same failover scheme as PortService. It
 * keeps its own static fields, so its failure count and start URL are separate from PortService's.
 * The constructor records the client's base URL and its host:port. ExecuteUpdateAt counts non-OK
 * replies; on every third one it swaps currentUrl between that start server and the caller's
 * backup host:port through GetUrl, then retries once. ExecuteUpdate ignores currentUrl and posts
 * to whatever BaseUrl the client holds, which ExecuteUpdateAt may have changed.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using log4net;
using RenraTix.Core;
using RenraTix.Models.Reprensentation;
using Newtonsoft.Json;
using RestSharp;

namespace RenraTix.ApiClient.Service
{
    public class TerminalPortService : ITerminalPortService
    {
        private readonly RestClient _client;
        /// <summary>
        /// Static, so every TerminalPortService instance shares the start URL, its host:port and
        /// the failure count. Constructing another instance overwrites the start URL and host:port.
        /// </summary>
        private static string starturl = "";
        private static int urlCount = 1;
        private static string startIPPort = "";
        /// <summary>
        /// Per instance: the address ExecuteUpdateAt posts to, moved between the start and backup
        /// servers by the failover.
        /// </summary>
        private string currentUrl = "";

        public  ILog log = LogManager.GetLogger("ELLEVO Log");

        public TerminalPortService(RestClient client)
        {
            _client = client;
            _client.Timeout = 3000;//设置请求超时时间
            _client.ReadWriteTimeout = 3000;//设置读写超时时间
            currentUrl = _client.BaseUrl.ToString();
            starturl = currentUrl;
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
            // Host:port is what precedes the first slash after the scheme. With an unknown scheme
            // it stays empty, and the later Contains test is then always true.
            if (purl.Contains("/"))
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
                var response = await _client.ExecutePostTaskAsync(request);
                log.InfoFormat("ExecutePostTaskAsync(获取格口号接口返回值)  StatusCode: {0}  Content: {1}", response.StatusCode, response.Content);
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    return null;
                }
                return XmlHelper.XmlDeserialize<PortRepsentation>(response.Content, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                // An exception gives an empty object, while a non-OK status gives null.
                log.Error(ex);
                return new PortRepsentation();
            }
        }

        private string GetUrl(string sIPPort)
        {
            try
            {
            // Empty means switch back: the start URL is returned as it is.
            if (string.IsNullOrEmpty(sIPPort))
            {
            log.InfoFormat("还原查询格口备用服务器，已经错误执行:“" + urlCount.ToString() + "” URL： " + starturl);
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
            // The path comes from the start URL, so only host:port changes. Start host
            // primary:8080 with path /q and backup backup:9090 give the http scheme plus
            // backup:9090/q.
            purl = purl.Substring(purl.IndexOf('/'));
            }
            log.InfoFormat("切换查询格口备用服务器，已经错误执行:“" + urlCount.ToString() + "”次， URL： " + proto + sIPPort + purl);
            return proto + sIPPort + purl;
            }
            catch (Exception tex)
            {
            log.Error(tex);
            return "";
            }
        }

        public async Task<PortRepsentation> ExecuteUpdateAt(string xmlStr, string sIPPort, bool outert = true)
        {
            try
            {
                RestRequest request = new RestRequest();
                request.RequestFormat = DataFormat.Xml;
                request.AddParameter("text/xml", xmlStr, ParameterType.RequestBody);
                // Rebuilt from currentUrl on every call, so a switch made by an earlier call takes
                // effect.
                _client.BaseUrl = new Uri(currentUrl);
                var response = await _client.ExecutePostTaskAsync(request);
                log.InfoFormat("ExecutePostTaskAsync(上传手动格口号接口返回值)切换IP次数:“" + urlCount.ToString() + "”  StatusCode: {0}  Content: {1}", response.StatusCode, response.Content);
                if (response.StatusCode != HttpStatusCode.OK)
                    {
                    log.ErrorFormat("上传手动格口号时未获取到接口对象!URL:{1}", response.StatusCode, _client.BaseUrl.ToString());
                    // The first two failures only count. The third brings the count to 4, resets
                    // it to 1 and switches.
                    urlCount++;
                    if (urlCount < 4)
                    {
                        return null;
                    }
                    urlCount = 1;
                    if (outert && !string.IsNullOrEmpty(sIPPort))
                    {
                    string tipp = sIPPort;
                    // On the start server, go to the backup. On the backup, go back to the start
                    // URL.
                    if (currentUrl.Contains(startIPPort))
                    {
                        tipp = sIPPort;
                    }
                    else
                    {
                        tipp = "";
                    }
                    currentUrl = GetUrl(tipp);
                    // Waits by blocking on Result for the single retry. The retry runs with outert
                    // false, so it cannot switch again.
                    var retry = ExecuteUpdateAt(xmlStr, sIPPort, false);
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

                PortRepsentation portResult = XmlHelper.XmlDeserialize<PortRepsentation>(response.Content, Encoding.UTF8);
                // The result is marked OK and tagged with the answering address only when data and
                // st are present. Successes leave urlCount as it is.
                if (portResult != null && portResult.data != null && !string.IsNullOrEmpty(portResult.st))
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
    }
}
