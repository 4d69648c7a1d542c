using System;
using System.Runtime.InteropServices;
using Xunit;

namespace KNmMcheqBD.Tests
{
    public class RuleTests : ServerTest
    {
        public RuleTests() : base(8742) { }

        [Fact]
        public void DBNullIsSentAsOneEmptyString()
        {
            object dataOut;
            int errorCount;
            // Generic echoes and counts what arrives, so the count 1 and a single empty string
            // show what DBNull became.
            Assert.Equal(1, server.Generic(DBNull.Value, out dataOut));
            Assert.Equal(new object[] { "" }, dataOut);
            // AS_DataRequest faults unless a packet is kept for the provider, so one is stored
            // first.
            server.AS_ApplyUpdates("Rules", "delta", 0, out errorCount, ref ownerData);
            Assert.Equal("", server.AS_DataRequest("Rules", DBNull.Value));
        }

        [Fact]
        public void ParamsThatAreNoArrayAreSentAsOneAndComeBackEmpty()
        {
            int errorCount, recsOut;
            server.AS_ApplyUpdates("Rules", "delta", 0, out errorCount, ref ownerData);
            foreach (object value in new object[] { "x", DBNull.Value, new object[] { "a", "b" } })
            {
                object parameters = value;
                Assert.Equal("delta", server.AS_GetRecords("Rules", -1, out recsOut, 0, null, ref parameters, ref ownerData));
                Assert.Equal(value is object[] ? 2 : 1, recsOut);
                Assert.Equal("", parameters);
            }
        }

        [Fact]
        public void ServerFaultsAndWrongArgumentsBecomeCOMException()
        {
            object dataOut;
            Assert.Equal("No data is kept for provider Nothing", Assert.Throws<COMException>(() => server.AS_GetParams("Nothing", ref ownerData)).Message);
            Assert.StartsWith("System.InvalidCastException", Assert.Throws<COMException>(() => server.BuscarPathProgramaArreglo("NM01", "", "", "", out dataOut)).Message);
        }

        [Fact]
        public void CallsFailAfterDispose()
        {
            // ServerTest.Dispose disposes the client again after this test.
            server.Dispose();
            Assert.Throws<COMException>(() => server.BuscarFechaServidor());
        }
    }
}
