/*
 * Starts one SortingServer on a free loopback port for every test in the SortServer collection and
 * stops it once they finish. It also writes that server's upload URL into config.ini. The assembly
 * attribute runs all tests one at a time, because the tests share static camera settings,
 * config.ini, the current folder and the settings file name.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml.Serialization;
using RenraTix.Dao.PublicVar;
using RenraTix.Models.Dto;
using SortServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BackEnd.Tests
{
    /// <summary>
    /// The sorting-server stand-in on a free loopback port, with config.ini's image store
    /// pointed at it before the container first reads it.
    /// </summary>
    public class SortServerFixture : IDisposable
    {
        private readonly SortingServer server;

        public SortServerFixture()
        {
            int port = FreePort();
            // The server is given a JSON file in the application base folder together with its
            // port.
            server = new SortingServer(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sortserver.json"));
            BaseUrl = "http://127.0.0.1:" + port + "/";
            Config.DefConfigWriteStr("Url", "ImageStoreURL", BaseUrl + "upload");
        }

        public string BaseUrl { get; }

        public static int FreePort()
        {
            // Port 0 lets the system choose a free port; the listener is stopped again at once, so
            // the server can bind that port itself.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>A PortModelV1 request carrying one code in data/o/d.</summary>
        public static string XmlQuery(string code)
        {
            PortModelV1 model = new PortModelV1();
            model.PortDatas.DataDetail.d.Add(code);
            StringWriter writer = new StringWriter();
            // The XmlSerializer writes the model to a StringWriter, and the XML text is returned
            // as a string.
            new XmlSerializer(typeof(PortModelV1)).Serialize(writer, model);
            return writer.ToString();
        }

        public void Dispose()
        {
            // Called once when the collection ends, this stops the server for all tests in it.
            server.Dispose();
        }
    }

    /// <summary>
    /// Links the name SortServer to the fixture, so every class in that collection uses one
    /// SortServerFixture instance.
    /// </summary>
    [CollectionDefinition("SortServer")]
    public class SortServerCollection : ICollectionFixture<SortServerFixture>
    {
    }
}
