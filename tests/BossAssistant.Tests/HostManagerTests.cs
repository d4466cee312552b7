/*
 * Checks that HostManager brings up both HTTP endpoints on one free local port and takes them down
 * again. The test picks the port, starts the hosts, reads the remote-invoke page, and calls
 * InvokeService through a WCF channel. It then closes the services in a finally block and confirms
 * the port no longer answers.
 */
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using EvmeTor.ClientBoss.Managers;
using Newtonsoft.Json.Linq;
using SCM.ClientService;
using SCM.Core.Utility;
using SCM.MiddleWare;
using SCM.MiddleWare.ProvideServices;
using Xunit;

namespace BossAssistant.Tests
{
    public class HostManagerTests
    {
        [Fact]
        public void RegistService_OpensRemoteInvokeAndClientServiceEntry()
        {
            // Binding to port 0 makes the OS choose a free port, which is read back and released
            // so HostManager can bind the same number.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            BossContext.Current.Port = port.ToString();
            try
            {
                Assert.True(HostManager.Current.RegistService());

                var json = new WebClient().DownloadString(string.Format("http://127.0.0.1:{0}/remote/invoke", port));
                // Any non-empty Message in the JSON body is enough to show the remote-invoke
                // endpoint answered.
                Assert.False(string.IsNullOrEmpty(JObject.Parse(json).Value<string>("Message")));

                var factory = new ChannelFactory<IClientServiceEntry>(new BasicHttpBinding(),
                    string.Format("http://127.0.0.1:{0}/ClientServiceEntry.svc", port));
                var reply = factory.CreateChannel().InvokeService(new ServiceInvokeParameter
                {
                    TypeData = typeof(IClientRemoteService).SerializeObjectToBytes(),
                    InvokeName = "InvokeClient",
                    IsAnonymous = true
                });
                Assert.True(JObject.Parse(reply).Value<bool>("Data"));
            }
            finally
            {
                // Closing in finally and clearing the port keeps later tests that start hosts from
                // finding this one still bound or its port still set.
                HostManager.Current.CloseServices();
                BossContext.Current.Port = null;
            }
            // Closed hosts no longer answer.
            Assert.Throws<WebException>(() => new WebClient().DownloadString(string.Format("http://127.0.0.1:{0}/remote/invoke", port)));
        }
    }
}
