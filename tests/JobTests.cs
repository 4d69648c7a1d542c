using System;
using Xunit;

namespace KNmMcheqBD.Tests
{
    public class JobTests : ServerTest
    {
        public JobTests() : base(8741) { }

        [Fact]
        public void ProgramLoginAnswersTheUserAndRefusesAnEmptyOne()
        {
            object dataOut;
            string error;
            Assert.Equal(0, server.ProgramLogin(new object[] { "eva" }, out dataOut, out error));
            Assert.Equal("eva", ((object[])dataOut)[0]);
            Assert.Equal(1, server.ProgramLogin(new object[] { "" }, out dataOut, out error));
            Assert.Equal("An empty user can't log in", error);
        }

        [Fact]
        public void BuscarFechaServidorAnswersTheServerClock()
        {
            // The bounds are read after the call returns, and the minute each way covers the round
            // trip.
            Assert.InRange(server.BuscarFechaServidor(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void GenericAndEjecutarSQLAnswerTheValuesSent()
        {
            object dataOut;
            string error;
            Assert.Equal(2, server.Generic(new object[] { "a", 7 }, out dataOut));
            // This passes only if 7 comes back as an int, because the arrays are compared item by
            // item with Equals.
            Assert.Equal(new object[] { "a", 7 }, dataOut);
            Assert.Equal(1, server.EjecutarSQL(new object[] { "SELECT 1" }, out dataOut, out error));
            Assert.Equal(new object[] { "SELECT 1" }, dataOut);
        }

        [Fact]
        public void BuscarPathProgramaArregloAnswersTheProgramAndUser()
        {
            object dataOut;
            server.BuscarPathProgramaArreglo(new object[] { "NM01" }, "p", "A", "ana", out dataOut);
            Assert.Equal(new object[] { "NM01", "p", "A", "ana" }, dataOut);
        }

        [Fact]
        public void GenerarRMTAsignaEmpresaAndActualizarSalidasReachTheServer()
        {
            Assert.Equal(3, server.GenerarRMT(new object[] { 1, 2, 3 }));
            server.AsignaEmpresa(new object[] { "E01" });
            server.ActualizarSalidas("NM01");
        }

        [Fact]
        public void ProviderDataIsKeptAndReadBack()
        {
            int errorCount, recsOut;
            object parameters = "a";
            Assert.Equal(DBNull.Value, server.AS_ApplyUpdates("Jobs", "delta", 0, out errorCount, ref ownerData));
            Assert.Equal(0, errorCount);
            server.AS_Execute("JobsSql", "UPDATE t", ref parameters, ref ownerData);
            Assert.Contains("JobsSql", (string)server.AS_GetProviderNames());
            Assert.Equal("UPDATE t", server.AS_GetParams("JobsSql", ref ownerData));
            Assert.Equal("delta", server.AS_GetRecords("Jobs", -1, out recsOut, 0, "", ref parameters, ref ownerData));
            Assert.Equal(1, recsOut);
            Assert.Equal("row", server.AS_RowRequest("Jobs", "row", 0, ref ownerData));
            Assert.Equal("a,b", server.AS_DataRequest("Jobs", new object[] { "a", "b" }));
        }
    }
}
