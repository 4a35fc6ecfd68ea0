// Stand-in for the sorting server that the RenraTix.ApiClient.Service clients post to (a server
// that cannot be had here). It listens on 127.0.0.1 and answers every request shape those
// clients send, computed from the request and one data file (sortserver.json: bill code ->
// chute, departure voucher -> load records). Evidence uploads are kept in received/ beside it.
//
//   mono SortServer.exe [port]      (port 8090 when none is given)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json;
using RenraTix.Models.Dto;
using RenraTix.Models.Reprensentation;

namespace SortServer
{
    public class SortData
    {
        public Dictionary<string, string> chutes { get; set; } = new Dictionary<string, string>();

        public Dictionary<string, List<ParamVoucherDataModel>> vouchers { get; set; } = new Dictionary<string, List<ParamVoucherDataModel>>();
    }

    public class SortingServer : IDisposable
    {
        private static readonly string[] SigningHeaders = { "appkey", "timestamp", "nonce", "signature", "signalg" };

        private readonly HttpListener listener = new HttpListener();
        private readonly SortData data;
        private readonly string receivedFolder;
        private int lastEvidenceId;

        public SortingServer(int port, string dataFile)
        {
            data = JsonConvert.DeserializeObject<SortData>(File.ReadAllText(dataFile));
            receivedFolder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dataFile)), "received");
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Task.Run(() => Serve());
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8090;
            using (new SortingServer(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sortserver.json")))
            {
                Console.WriteLine("Sorting-server stand-in on http://127.0.0.1:" + port + "/");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                Task.Run(() => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string body;
            using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            int status = 200;
            string reply;
            switch (context.Request.Url.AbsolutePath)
            {
                case "/port":
                    reply = Xml(ChuteReply(XmlCode(body)));
                    break;
                case "/port/json":
                    string chute;
                    data.chutes.TryGetValue(JsonConvert.DeserializeObject<SearchCodePortReprensentation>(body).Code ?? "", out chute);
                    reply = JsonConvert.SerializeObject(new SearchPortReprensentation { Code = chute });
                    break;
                case "/voucher":
                    reply = Xml(VoucherReply(XmlCode(body)));
                    break;
                case "/voucher/records":
                    List<ParamVoucherDataModel> records = Records(body);
                    reply = JsonConvert.SerializeObject(new RetVoucherDataModel { code = Code(records), msg = Message(records), data = records });
                    break;
                case "/voucher/sum":
                    reply = JsonConvert.SerializeObject(SumReply(body));
                    break;
                case "/voucher/details":
                    records = Records(body);
                    reply = JsonConvert.SerializeObject(new RetVoucherDataDetailsModel
                    {
                        code = Code(records),
                        msg = Message(records),
                        data = records?.Select(r => new ParamVoucherDataDetailsModel { total_num = records.Count, ship_id = r.shipId, pkg_bag_id = r.grtrPkgId }).ToList(),
                    });
                    break;
                case "/voucher/dabiao":
                    records = Records(body);
                    reply = JsonConvert.SerializeObject(new RetVoucherDataDaBiaoModel
                    {
                        code = Code(records),
                        msg = Message(records),
                        data = records?.Where(r => r.tkFlg == "1").Select(r => r.shipId).ToList(),
                    });
                    break;
                case "/upload":
                    reply = UploadReply(context.Request.Headers, body, out status);
                    break;
                default:
                    status = 404;
                    reply = "";
                    break;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.StatusCode = status;
            context.Response.ContentType = reply.StartsWith("<") ? "text/xml; charset=utf-8" : "application/json; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>The first data/o/d of an XML request, as PortModelV1 writes it.</summary>
        private static string XmlCode(string body)
        {
            return XDocument.Parse(body).Root.Element("data")?.Element("o")?.Element("d")?.Value ?? "";
        }

        private PortRepsentation ChuteReply(string code)
        {
            string chute;
            if (!data.chutes.TryGetValue(code, out chute))
            {
                return new PortRepsentation { st = "1", res = "no chute for " + code };
            }
            return Found(new[] { chute });
        }

        private PortRepsentation VoucherReply(string voucher)
        {
            List<ParamVoucherDataModel> records;
            if (!data.vouchers.TryGetValue(voucher, out records))
            {
                return new PortRepsentation { st = "1", res = "no voucher " + voucher };
            }
            return Found(records.Select(r => r.shipId));
        }

        private static PortRepsentation Found(IEnumerable<string> values)
        {
            PortDataV1 portData = new PortDataV1();
            portData.DataDetail.d.AddRange(values);
            return new PortRepsentation { st = "0", res = "ok", data = portData };
        }

        /// <summary>The voucher's load records, null for an unknown voucher.</summary>
        private List<ParamVoucherDataModel> Records(string body)
        {
            List<ParamVoucherDataModel> records;
            data.vouchers.TryGetValue(JsonConvert.DeserializeObject<VoucherGetDataModel>(body).sndCarVchr ?? "", out records);
            return records;
        }

        private static int Code(List<ParamVoucherDataModel> records)
        {
            return records == null ? 1 : 0;
        }

        private static string Message(List<ParamVoucherDataModel> records)
        {
            return records == null ? "no such voucher" : "ok";
        }

        private RetVoucherSumDataModel SumReply(string body)
        {
            List<ParamVoucherDataModel> records = Records(body);
            RetVoucherSumDataModel reply = new RetVoucherSumDataModel { code = Code(records), msg = Message(records) };
            if (records != null)
            {
                reply.data = new List<ParamVoucherSumDataModel>
                {
                    new ParamVoucherSumDataModel
                    {
                        totCnt = records.Count,
                        totShipCnt = records.Select(r => r.shipId).Distinct().Count(),
                        totGrtrPkgCnt = records.Select(r => r.grtrPkgId).Distinct().Count(),
                        sndCarVchr = records[0].sndCarVchr,
                        btchId = records[0].btchId,
                    },
                };
            }
            return reply;
        }

        private string UploadReply(System.Collections.Specialized.NameValueCollection headers, string body, out int status)
        {
            string missing = SigningHeaders.FirstOrDefault(name => string.IsNullOrEmpty(headers[name]));
            if (missing != null)
            {
                status = 401;
                return JsonConvert.SerializeObject(new UploadUnsafePicReprensentation { code = 401, msg = "missing header " + missing });
            }
            UploadUnsafePicBody evidence = JsonConvert.DeserializeObject<UploadUnsafePicBody>(body);
            string id = "E" + Interlocked.Increment(ref lastEvidenceId).ToString("D6");
            Directory.CreateDirectory(receivedFolder);
            File.WriteAllText(Path.Combine(receivedFolder, id + ".json"), body);
            status = 200;
            return JsonConvert.SerializeObject(new UploadUnsafePicReprensentation { code = 0, msg = "received " + evidence.evidence_name, rid = id });
        }

        private static string Xml(PortRepsentation reply)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    new XmlSerializer(typeof(PortRepsentation)).Serialize(writer, reply);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
