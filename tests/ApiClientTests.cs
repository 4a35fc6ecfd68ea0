/*
 * These tests drive each API client against the sorting-server fixture shared through the
 * SortServer collection. Each call looks up a bill code or a departure voucher and checks the
 * parsed reply. One test shows the three-failure switch to a backup host. Another resolves the
 * upload service from the container and posts evidence both to a dead URL and to the configured
 * one.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using RenraTix.ApiClient.Service;
using RenraTix.Dao.PublicVar;
using RenraTix.Ioc.Unity;
using RenraTix.Models.Dto;
using RenraTix.Models.Reprensentation;
using RestSharp;
using Xunit;

namespace BackEnd.Tests
{
    [Collection("SortServer")]
    public class ApiClientTests
    {
        /// <summary>
        /// This is the JSON body of a voucher query, for the client methods that take the request
        /// as a string rather than as a VoucherGetDataModel.
        /// </summary>
        private const string Voucher = "{\"sndCarVchr\":\"V20261214001\"}";
        private readonly SortServerFixture server;

        public ApiClientTests(SortServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public async Task TerminalPortServiceFindsTheChuteOfABillCode()
        {
            var service = new TerminalPortService(new RestClient(server.BaseUrl + "port"));

            // The fixture's data is expected to map bill code 7700001 to chute 12, which comes
            // back as the first data/o/d.
            Assert.Equal("12", (await service.ExecuteUpdate(SortServerFixture.XmlQuery("7700001"))).data.DataDetail.d[0]);
            var unknown = await service.ExecuteUpdate(SortServerFixture.XmlQuery("9999999"));
            // An unknown code gets st "1" and a reply with no data element, so data deserializes
            // as null.
            Assert.Equal("1", unknown.st);
            Assert.Null(unknown.data);
        }

        [Fact]
        public async Task TerminalPortServiceSwitchesToTheBackupOnTheThirdFailure()
        {
            // Authority gives host:port without a scheme or path, the form sIPPort takes.
            string backup = new Uri(server.BaseUrl).Authority;
            // The primary client points at a port where nothing is expected to answer, so each
            // call fails.
            var service = new TerminalPortService(new RestClient("http://127.0.0.1:" + SortServerFixture.FreePort() + "/port"));
            string query = SortServerFixture.XmlQuery("7700002");

            Assert.Null(await service.ExecuteUpdateAt(query, backup));
            Assert.Null(await service.ExecuteUpdateAt(query, backup));
            // The first two failures return null. The third in a row switches to the backup host
            // and asks there, so this reply holds the chute.
            var switched = await service.ExecuteUpdateAt(query, backup);

            Assert.Equal("7", switched.data.DataDetail.d[0]);
            Assert.True(switched.isPortOK);
            // op records the URL the switch used: the backup's base URL plus "port".
            Assert.Equal(server.BaseUrl + "port", switched.op);
            var unknown = await service.ExecuteUpdateAt(SortServerFixture.XmlQuery("9999999"), backup);
            Assert.Null(unknown.st);
            Assert.False(unknown.isPortOK);
        }

        [Fact]
        public async Task PortServiceLooksUpByJsonByUrlAndJsonAt()
        {
            var service = new PortService(new RestClient(server.BaseUrl + "port/json"));
            var known = new SearchCodePortReprensentation { Code = "7700001" };
            var unknown = new SearchCodePortReprensentation { Code = "9999999" };

            // The JSON lookups send only the code object, so the XML string may be null.
            Assert.Equal("12", (await service.ExecuteUpdateJson(null, known)).Code);
            Assert.Equal("12", (await service.ExecuteUpdateJsonAt(null, known, "")).Code);
            // For an unknown code the server answers with a null Code, and the At variant then
            // gives null rather than a reply object.
            Assert.Null(await service.ExecuteUpdateJsonAt(null, unknown, ""));
            // ByUrl posts the XML to the URL passed here, not to the client's own port/json
            // address.
            var byUrl = await service.ExecuteUpdateByUrl(SortServerFixture.XmlQuery("7700002"), server.BaseUrl + "port");
            Assert.Equal("7", byUrl.data.DataDetail.d[0]);
        }

        [Fact]
        public async Task VoucherPortServiceReturnsTheVouchersRecords()
        {
            var service = new VoucherPortService(new RestClient(server.BaseUrl + "voucher"));

            var reply = await service.ExecuteUpdate(SortServerFixture.XmlQuery("V20261214001"));

            // These are the shipIds of the voucher's three load records, in the order the data
            // file lists them.
            Assert.Equal(new[] { "7700001", "7700002", "7700003" }, reply.data.DataDetail.d);
        }

        [Fact]
        public async Task VoucherGetDatasServiceQueriesXmlAndJson()
        {
            var service = new VoucherGetDatasService(new RestClient(server.BaseUrl + "voucher"));

            Assert.Equal(3, (await service.ExecuteUpdate(SortServerFixture.XmlQuery("V20261214001"))).data.DataDetail.d.Count);
            var records = await service.ExecuteUpdateJsonByUrl(new VoucherGetDataModel { sndCarVchr = "V20261214001" }, server.BaseUrl + "voucher/records");
            Assert.Equal("G02", records.data[2].grtrPkgId);
            var sum = await service.ExecuteUpdateSumJsonByUrl(Voucher, server.BaseUrl + "voucher/sum");
            // totCnt counts records (3), while totGrtrPkgCnt counts distinct grtrPkgId values; two
            // records share a package, so it is 2.
            Assert.Equal(3, sum.data[0].totCnt);
            Assert.Equal(2, sum.data[0].totGrtrPkgCnt);
            var details = await service.ExecuteGetDataDetailsJsonByUrl(Voucher, server.BaseUrl + "voucher/details");
            Assert.Equal("7700003", details.data[2].ship_id);
            string marked = await service.ExecuteGetDataJsonByUrl(Voucher, server.BaseUrl + "voucher/dabiao");
            // Only records whose tkFlg is "1" are listed, and of this voucher's three only 7700001
            // is.
            Assert.Equal(new[] { "7700001" }, JsonConvert.DeserializeObject<RetVoucherDataDaBiaoModel>(marked).data);
            // An unknown voucher gets code 1 and no data list.
            Assert.Null((await service.ExecuteUpdateJsonByUrl("{\"sndCarVchr\":\"V0\"}", "")).data);
        }

        [Fact]
        public void UploadServiceFromTheContainerPostsToItsConfiguredUrlWhenNoneIsGiven()
        {
            var service = UnityComponentContainerConfigurator.GetConfiguredComponentContainer().Resolve<IUploadUnafePicService>();
            var data = new UnafePicData { company_code = "C01", yuetai = "P3", mail_no = "7700001", scan_time = "2026-12-14 12:00:00", warn_img = "" };
            var header = new UploadUnsafePicHeader { timestamp = "1797249600", nonce = "n1", signature = "s1", signalg = "HmacSHA256" };

            // A URL where nothing listens gives null rather than an exception.
            Assert.Null(service.ExecuteUpdate("test", data, header, "http://127.0.0.1:" + SortServerFixture.FreePort() + "/upload"));
            // An empty URL makes the service post to its configured URL, which the last assert
            // shows is AppSettings.ImageStoreURL.
            var reply = service.ExecuteUpdate("test", data, header, "");

            Assert.StartsWith("E", reply.rid);
            // The server echoes evidence_name, so the service is expected to fill it with the bill
            // code (mail_no).
            Assert.Equal("received 7700001", reply.msg);
            Assert.Equal(AppSettings.ImageStoreURL, service.GetUrl());
        }
    }
}
