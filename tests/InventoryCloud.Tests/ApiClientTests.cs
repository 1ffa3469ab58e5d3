extern alias server;

using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using IO.Swagger.Api;
using IO.Swagger.Client;
using IO.Swagger.Model;
using Xunit;

namespace InventoryCloud.Tests
{
    /// <summary>
    /// PelmeviaApiClient's own rules, through a real HTTP exchange with the server stand-in started in this process
    /// on a free 127.0.0.1 port with a fresh data folder.
    /// </summary>
    public class ApiClientTests : IDisposable
    {
        readonly server::InventoryCloudServer.Server m_server;

        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own server and data
        /// folder.
        /// </summary>
        public ApiClientTests()
        {
            // Port 0 lets the system pick a free port. The probe is stopped so the server can bind
            // that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int nPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // A random folder name gives each test a fresh data folder, so it starts from the
            // seed.
            m_server = new server::InventoryCloudServer.Server(nPort, Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            m_server.Start();
        }

        public void Dispose()
        {
            // The server is stopped before its data folder is deleted along with everything in it.
            m_server.Stop();
            Directory.Delete(m_server.DataFolder, true);
        }

        [Fact]
        public void BusinessErrorReachesTheCallerAsAResultWithItsMessage()
        {
            PelmeviaApiClient client = new PelmeviaApiClient(m_server.Url, "admin", "admin");

            // CUST-001 is a seeded customer: the server answers 422 with a PelmeviaResult.
            PelmeviaResultOfCustomerModel result = new PublicCustomerApi(client).PublicCustomerPost(
                new CustomerModel { CustomerNumber = "CUST-001", CustomerFirstName = "John", CustomerLastName = "Smith" });

            Assert.Null(result.Data);
            Assert.Equal("Customer number already exists.", result.Messages[0].Message);
            Assert.Equal(422, result.Messages[0].HttpStatusCode);
            Assert.Equal(WtResultCode.CUSTOMER_DUPLICATE_ERROR, result.Messages[0].ResultCode);
        }

        [Fact]
        public void ExpiredTokenIsRenewedAndTheCallMadeAgain()
        {
            PelmeviaApiClient client = new PelmeviaApiClient(m_server.Url, "admin", "admin");
            PublicMobileDataApi api = new PublicMobileDataApi(client);
            Assert.Equal("1.4", api.PublicMobileDataGetSupportedAppVersion("windowsmobile").Data);
            // The first token is kept so it can be compared after the renewal.
            string sFirstToken = client.DefaultHeader["Authorization"];

            // The next call gets 401; the client asks for a new token (refused: expired), logs on again and retries.
            m_server.ExpireTokens();

            Assert.Equal("1.4", api.PublicMobileDataGetSupportedAppVersion("windowsmobile").Data);
            Assert.NotEqual(sFirstToken, client.DefaultHeader["Authorization"]);
            // Two tokens are issued: one for the first call and one from logging on again. The
            // refused renewal issued none.
            Assert.Equal(2, m_server.TokensIssued);
        }
    }
}
