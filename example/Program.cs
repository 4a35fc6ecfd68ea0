// The back end used the way its front end uses it: from a bill code and a site, capture the
// camera picture, look up the chute on the sorting server, upload the picture as evidence, and
// print each result. Reads VideoCameraInfo.ini and config.ini from the current folder.
//
//   mono Example.exe BILLCODE SITE SORTING_SERVER_URL
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using CapturePic;
using RenraTix.ApiClient.Service;
using RenraTix.Ioc.Unity;
using RenraTix.Models.Dto;
using RestSharp;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string code = args[0], site = args[1], server = args[2];
            string scanTime = DateTime.Now.ToString("yyyyMMddHHmmss");

            string picture = new CapturePicture().CaptureVideoCamera(code, scanTime, "", site);
            // The camera delivers the picture to that path a moment later.
            for (int i = 0; i < 100 && !File.Exists(picture); i++)
            {
                Thread.Sleep(50);
            }
            Console.WriteLine("picture: " + picture.Replace('\\', Path.DirectorySeparatorChar));

            PortModelV1 query = new PortModelV1();
            query.PortDatas.DataDetail.d.Add(code);
            StringWriter xml = new StringWriter();
            new XmlSerializer(typeof(PortModelV1)).Serialize(xml, query);
            // Off the main thread: the camera's preview control put WinForms' synchronization
            // context there, and a console program runs no message loop for it.
            var port = Task.Run(() => new TerminalPortService(new RestClient(server + "port")).ExecuteUpdateAt(xml.ToString(), "")).Result;
            Console.WriteLine(port?.data != null ? "chute: " + port.data.DataDetail.d[0] : "no chute found for " + code);

            var upload = UnityComponentContainerConfigurator.GetConfiguredComponentContainer().Resolve<IUploadUnafePicService>();
            var evidence = new UnafePicData { company_code = site, mail_no = code, scan_time = scanTime, warn_img = Convert.ToBase64String(File.ReadAllBytes(picture)) };
            // The stand-in checks that the five signing headers are there, not the signature.
            var header = new UploadUnsafePicHeader { timestamp = DateTimeOffset.Now.ToUnixTimeSeconds().ToString(), nonce = Guid.NewGuid().ToString("N"), signature = "example", signalg = "none" };
            var reply = upload.ExecuteUpdate("example", evidence, header, "");
            Console.WriteLine(reply != null ? "upload id: " + reply.rid : "upload failed");
        }
    }
}
