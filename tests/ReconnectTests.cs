using Xunit;

namespace KNmMcheqBD.Tests
{
    /// <summary>The stand-in refuses sessions that are not logged in, so these pass only when the login is replayed.</summary>
    public class ReconnectTests : ServerTest
    {
        public ReconnectTests() : base(8743) { }

        [Fact]
        public void AS_GetRecordsReconnectsAfterARestart()
        {
            int errorCount, recsOut;
            object parameters = "";
            // The packet lives in a static dictionary, so it outlives the host restart.
            server.AS_ApplyUpdates("Reconnect", "delta", 0, out errorCount, ref ownerData);
            // The new host has a new session that is not logged in.
            RestartServer();
            Assert.Equal("delta", server.AS_GetRecords("Reconnect", -1, out recsOut, 0, "", ref parameters, ref ownerData));
        }

        [Fact]
        public void EjecutarSQLReconnectsAfterARestart()
        {
            object dataOut;
            string error;
            // No call comes between login and restart, so this passes only if KNmMcheq reconnects
            // and replays the login itself.
            RestartServer();
            Assert.Equal(1, server.EjecutarSQL(new object[] { "SELECT 1" }, out dataOut, out error));
            Assert.Equal(new object[] { "SELECT 1" }, dataOut);
        }
    }
}
