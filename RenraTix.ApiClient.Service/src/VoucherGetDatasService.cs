/*
 * Posts queries to a remote service through one RestClient with 2-second timeouts. ExecuteUpdate
 * and ExecuteUpdateByUrl post XML and parse a PortRepsentation. The JSON methods post a JSON body
 * and parse one of several result models, or, in ExecuteGetDataJsonByUrl, return the raw text.
 * Every ByUrl method given a non-empty url leaves it as the client's base, so later calls without
 * a url, ExecuteUpdate included, keep using it. The JSON methods call ExecuteAsPost synchronously
 * and have no try/catch.
 */
using System;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using log4net;
using RenraTix.Core;
using RenraTix.Models.Dto;
using RenraTix.Models.Reprensentation;
using Newtonsoft.Json;
using RestSharp;

namespace RenraTix.ApiClient.Service
{
    public class VoucherGetDatasService : IVoucherGetDatasService
    {
        /// <summary>
        /// The ByUrl methods change this client's BaseUrl, and the change stays; no start URL is
        /// stored to go back to.
        /// </summary>
        private readonly RestClient _client;

        public  ILog log = LogManager.GetLogger("ELLEVO Log");

        public VoucherGetDatasService(RestClient client)
        {
            _client = client;
            _client.Timeout = 2000;//设置请求超时时间
            _client.ReadWriteTimeout = 2000;//设置读写超时时间
        }

        /// <summary>
        /// 查询LMS数据接(XML)
        /// </summary>
        public async Task<PortRepsentation> ExecuteUpdate(string xmlStr)
        {
            try
            {
                RestRequest request = new RestRequest();
                request.RequestFormat = DataFormat.Xml;
                request.AddParameter("text/xml", xmlStr, ParameterType.RequestBody);
                // Posts to whatever base the client holds now, which may be a url left by an
                // earlier ByUrl call.
                var response = await _client.ExecutePostTaskAsync(request);
                log.InfoFormat("ExecutePostTaskAsync(由发车凭证查询装车明细返回值)  StatusCode: {0}  Content: {1}", response.StatusCode, response.Content);
                // Null for a non-OK status, an empty object for an exception.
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

        public async Task<PortRepsentation> ExecuteUpdateByUrl(string xmlStr, string url)
        {
            try
            {
                // An empty url keeps the current base rather than restoring an earlier one.
                if (!string.IsNullOrEmpty(url))
                {
                    _client.BaseUrl = new Uri(url);
                }
                RestRequest request = new RestRequest();
                request.RequestFormat = DataFormat.Xml;
                request.AddParameter("text/xml", xmlStr, ParameterType.RequestBody);
                var response = await _client.ExecutePostTaskAsync(request);
                log.InfoFormat("ExecutePostTaskAsync(由发车凭证查询装车明细返回值)Url:{2}  StatusCode: {0}  Content: {1}", response.StatusCode, response.Content, url);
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
        /// 构建(JSON接口)
        /// </summary>
        public string GetOpitonObjJson(VoucherGetDataModel formData)
        {

            // Plain Json.NET serialization with default settings; the RetVoucherDataModel overload
            // below works the same way.
            var json = JsonConvert.SerializeObject(formData);
            return json;
        }

        /// <summary>
        /// 构建(JSON接口)
        /// </summary>
        public string GetOpitonObjJson(RetVoucherDataModel formData)
        {

            var json = JsonConvert.SerializeObject(formData);
            return json;
        }

        /// <summary>
        /// 由发车凭证查询装车明细接口(JSON)
        /// </summary>
        public async Task<RetVoucherDataModel> ExecuteUpdateJsonByUrl(VoucherGetDataModel data, string url)
        {
            #region 序列化数据
            var tick = Environment.TickCount;//毫秒
            #region 数据序列化
            var body = JsonConvert.SerializeObject(data);
            #endregion
            // totaltick covers only the serialization of data.
            var totaltick = Environment.TickCount - tick;
            #endregion

            if (!string.IsNullOrEmpty(url))
            {
                _client.BaseUrl = new Uri(url);
            }
            #region 数据组
            RestRequest request = new RestRequest();
            request.Method = Method.POST;
            request.RequestFormat = DataFormat.Xml;
            request.AddParameter("application/json", body, ParameterType.RequestBody);
            #endregion
            #region 调用接口
            tick = Environment.TickCount;//毫秒

            // The post runs synchronously, so this async method has finished by the time it
            // returns its task, and it blocks the caller for up to the 2-second timeouts.
            IRestResponse irestResponse = _client.ExecuteAsPost(request, "POST");
            tick = Environment.TickCount - tick;
            log.InfoFormat("ExecuteUpdate接口（" + _client.BaseUrl.ToString() + "）_由发车凭证查询装车明细返回值耗时：{0}毫秒,其中数据序列化耗时：{1}毫秒", tick, totaltick);

            #endregion

            if (irestResponse.StatusCode != HttpStatusCode.OK)
            {
                return null;
            }
            // No try/catch: a malformed OK body throws from Json.NET to the caller.
            return JsonConvert.DeserializeObject<RetVoucherDataModel>(irestResponse.Content);
        }

        /// <summary>
        /// 由发车凭证查询装车明细接口(JSON)
        /// </summary>
        public async Task<RetVoucherDataModel> ExecuteUpdateJsonByUrl(string jsonStr, string url)
        {
            #region 序列化数据
            var tick = Environment.TickCount;//毫秒
            #region 数据序列化
            #endregion
            // The body arrives already as a string and nothing is serialized, so totaltick is the
            // gap between two back-to-back TickCount reads, normally 0.
            var totaltick = Environment.TickCount - tick;
            #endregion
            if (!string.IsNullOrEmpty(url))
            {
                _client.BaseUrl = new Uri(url);
            }
            #region 数据组
            RestRequest request = new RestRequest();
            request.Method = Method.POST;
            request.RequestFormat = DataFormat.Xml;
            request.AddParameter("application/json", jsonStr, ParameterType.RequestBody);
            #endregion
            #region 调用接口
            tick = Environment.TickCount;//毫秒
            IRestResponse irestResponse = _client.ExecuteAsPost(request, "POST");
            tick = Environment.TickCount - tick;
            log.InfoFormat("ExecuteUpdate接口（" + _client.BaseUrl.ToString() + "）_由发车凭证查询装车明细返回值耗时：{0}毫秒,其中数据序列化耗时：{1}毫秒", tick, totaltick);

            #endregion

            if (irestResponse.StatusCode != HttpStatusCode.OK)
            {
                return null;
            }
            return JsonConvert.DeserializeObject<RetVoucherDataModel>(irestResponse.Content);
        }

        /// <summary>
        /// Same flow as the string overload of ExecuteUpdateJsonByUrl, parsing into
        /// RetVoucherSumDataModel instead.
        /// </summary>
        public async Task<RetVoucherSumDataModel> ExecuteUpdateSumJsonByUrl(string jsonStr, string url)
        {
            #region 序列化数据
            var tick = Environment.TickCount;//毫秒
            #region 数据序列化
            #endregion
            var totaltick = Environment.TickCount - tick;
            #endregion
            if (!string.IsNullOrEmpty(url))
            {
                _client.BaseUrl = new Uri(url);
            }
            #region 数据组
            RestRequest request = new RestRequest();
            request.Method = Method.POST;
            request.RequestFormat = DataFormat.Xml;
            request.AddParameter("application/json", jsonStr, ParameterType.RequestBody);
            #endregion
            #region 调用接口
            tick = Environment.TickCount;//毫秒

            IRestResponse irestResponse = _client.ExecuteAsPost(request, "POST");
            tick = Environment.TickCount - tick;
            log.InfoFormat("ExecuteUpdate接口（" + _client.BaseUrl.ToString() + "）_由发车凭证查询装车汇总返回值耗时：{0}毫秒,其中数据序列化耗时：{1}毫秒", tick, totaltick);
            
            #endregion

            if (irestResponse.StatusCode != HttpStatusCode.OK)
            {
                return null;
            }
            return JsonConvert.DeserializeObject<RetVoucherSumDataModel>(irestResponse.Content);
        }

        /// <summary>
        /// Same flow again, parsing the reply as RetVoucherDataDetailsModel.
        /// </summary>
        public async Task<RetVoucherDataDetailsModel> ExecuteGetDataDetailsJsonByUrl(string jsonStr, string url)
        {
                        #region 序列化数据
            var tick = Environment.TickCount;//毫秒
            #region 数据序列化
            #endregion
            var totaltick = Environment.TickCount - tick;
            #endregion
            if (!string.IsNullOrEmpty(url))
            {
                _client.BaseUrl = new Uri(url);
            }
            #region 数据组
            RestRequest request = new RestRequest();
            request.Method = Method.POST;
            request.RequestFormat = DataFormat.Xml;
            request.AddParameter("application/json", jsonStr, ParameterType.RequestBody);
            #endregion
            #region 调用接口
            tick = Environment.TickCount;//毫秒

            IRestResponse irestResponse = _client.ExecuteAsPost(request, "POST");
            tick = Environment.TickCount - tick;
            log.InfoFormat("ExecuteUpdate接口（" + _client.BaseUrl.ToString() + "）_由发车凭证/交件条码查询打标件明细信息返回值耗时：{0}毫秒,其中数据序列化耗时：{1}毫秒", tick, totaltick);

            #endregion

            if (irestResponse.StatusCode != HttpStatusCode.OK)
            {
                return null;
            }
            return JsonConvert.DeserializeObject<RetVoucherDataDetailsModel>(irestResponse.Content);
        }

        /// <summary>
        /// Returns the reply text unparsed, or null for a non-OK status, leaving the choice of
        /// model to the caller.
        /// </summary>
        public async Task<string> ExecuteGetDataJsonByUrl(string jsonStr, string url)
        {
            #region 序列化数据
            var tick = Environment.TickCount;//毫秒
            #region 数据序列化
            #endregion
            var totaltick = Environment.TickCount - tick;
            #endregion
            if (!string.IsNullOrEmpty(url))
            {
                _client.BaseUrl = new Uri(url);
            }
            #region 数据组
            RestRequest request = new RestRequest();
            request.Method = Method.POST;
            request.RequestFormat = DataFormat.Xml;
            request.AddParameter("application/json", jsonStr, ParameterType.RequestBody);
            #endregion
            #region 调用接口
            tick = Environment.TickCount;//毫秒

            IRestResponse irestResponse = _client.ExecuteAsPost(request, "POST");
            tick = Environment.TickCount - tick;
            log.InfoFormat("ExecuteUpdate接口（" + _client.BaseUrl.ToString() + "）_由发车凭证/交件条码查询打标件信息返回值耗时：{0}毫秒,其中数据序列化耗时：{1}毫秒"
                , tick, totaltick);

            #endregion

            if (irestResponse.StatusCode != HttpStatusCode.OK)
            {
                return null;
            }
            return irestResponse.Content;
        }
    }
}
