/*
 * Uploads a picture record as JSON with caller-supplied signing headers, posting synchronously
 * through one RestClient. ExecuteUpdate first points the client at surl, or back at the URL saved
 * at construction when surl is empty. It then wraps the serialized data in an outer body, adds the
 * headers, and returns the parsed reply, or null on a non-OK status. GetUrl reports whichever base
 * the last call left.
 */
using System;
using System.Net;
using log4net;
using RenraTix.Core;
using RenraTix.Models.Dto;
using Newtonsoft.Json;
using RestSharp;

namespace RenraTix.ApiClient.Service
{
    [Dependency(typeof(IUploadUnafePicService))]
    public class UploadUnafePicService : IUploadUnafePicService
    {
        private readonly RestClient _client;

        /// <summary>
        /// Returns the base the last ExecuteUpdate left on the client.
        /// </summary>
        public string GetUrl()
        {
            if (_client != null)
            {
                return _client.BaseUrl.ToString();
            }
            return "";
        }

        private ILog log = LogManager.GetLogger("ELLEVO Log");
        /// <summary>
        /// Copy of the BaseUrl the client had at construction, restored whenever a call
        /// passes no URL.
        /// </summary>
        private string originalUrl = "";
        public UploadUnafePicService(RestClient client)
        {
            _client = client;
            _client.Timeout = 10000;//设置请求超时时间
            _client.ReadWriteTimeout = 10000;//设置读写超时时间
            originalUrl = _client.BaseUrl.ToString();
        }
        public string ObjectToJson(UnafePicData data)
        {
            var js = JsonConvert.SerializeObject(data);
            return js;
        }
        public UploadUnsafePicReprensentation ExecuteUpdate(string sname,UnafePicData data, UploadUnsafePicHeader header,string surl)
        {
            // Each call sets the base explicitly, so a URL passed in one call does not carry over
            // into a later call that passes none.
            if (string.IsNullOrEmpty(surl))
            {
                _client.BaseUrl = new Uri(originalUrl);
            }
            else
            {
                _client.BaseUrl = new Uri(surl);
            }
            #region 序列化数据
            var tick = Environment.TickCount;
            #region 数据序列化
            // The data is serialized twice. Its JSON becomes the string evidence_text, and the
            // outer object holding it, with mail_no as evidence_name, is serialized again, so the
            // body carries the inner JSON as an escaped string.
            var body = JsonConvert.SerializeObject(data);
            body = JsonConvert.SerializeObject(new UploadUnsafePicBody()
            {
                evidence_name = data.mail_no,
                evidence_text = body
            });
            #endregion
            // Measures only the serialization time, which is logged next to the call time below.
            var totaltick = Environment.TickCount - tick;
            log.Info(sname + "图片上传头文件：" + JsonConvert.SerializeObject(header) + ",数据内容：" + body + ".耗时：" + totaltick.ToString() + "ms.");
            #endregion
            #region 数据组
            RestRequest request = new RestRequest();
            // The header values are copied as given; nothing here computes or checks them.
            request.AddHeader("appkey", header.appkey);
            request.AddHeader("timestamp", header.timestamp);
            request.AddHeader("nonce", header.nonce);
            request.AddHeader("signature", header.signature);
            request.AddHeader("signalg", header.signalg);
            request.Method = Method.POST;
            request.RequestFormat = DataFormat.Xml;
            request.AddParameter("application/json", body, ParameterType.RequestBody);
            #endregion
            #region 调用接口
            tick = Environment.TickCount;//毫秒
            // A synchronous post that can wait up to the 10-second timeouts set in the
            // constructor.
            IRestResponse irestResponse = _client.ExecuteAsPost(request, "POST");
            tick = Environment.TickCount - tick;
            log.InfoFormat("ExecuteUpdate接口（" + _client.BaseUrl.ToString() + "）_" + sname + "图片上传_调用接口耗时：{0}毫秒,其中数据序列化耗时：{1}毫秒,返回结果:{2}", tick, totaltick, irestResponse.Content);

            #endregion

            // A non-OK status gives null. An OK body is parsed without a try/catch, so malformed
            // JSON throws to the caller.
            if (irestResponse.StatusCode != HttpStatusCode.OK)
            {
                return null;
            }
            else
            {
                return JsonConvert.DeserializeObject<UploadUnsafePicReprensentation>(irestResponse.Content);
            }
        }
    }
}
