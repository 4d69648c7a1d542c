using System;
using System.ServiceModel;
using Xunit;

// Mono's configuration system, which ServiceHost and ChannelFactory read, fails now and then when
// first read from two threads at once, so the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KNmMcheqBD.Tests
{
    /// <summary>
    /// Hosts the stand-in application server on the class's own localhost port, and a KNmMcheq
    /// set up as a COM client does: Set_Appserver, then ProgramLogin.
    /// </summary>
    public abstract class ServerTest : IDisposable
    {
        protected readonly KNmMcheq server = new KNmMcheq();
        protected object ownerData = "";
        private readonly string address;
        private ServiceHost host;

        protected ServerTest(int port)
        {
            address = "net.tcp://localhost:" + port;
            host = AppServer.AppServer.Start(address + "/KNmMcheqWCF");
            server.Set_Appserver(address, "KNmMcheqWCF");
            object dataOut;
            string error;
            Assert.Equal(0, server.ProgramLogin(new object[] { "ana" }, out dataOut, out error));
        }

        protected void RestartServer()
        {
            host.Close();
            host = AppServer.AppServer.Start(address + "/KNmMcheqWCF");
        }

        public void Dispose()
        {
            server.Dispose();
            host.Close();
        }
    }
}
