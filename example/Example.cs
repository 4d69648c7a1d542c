// Plays a COM client's part: KNmMcheq is made with new, since Mono has no activation by ProgId.
// Arguments: the application server's base address, the service's name and the user.
using KNmMcheqBD;
using System;

namespace Example
{
    public static class Example
    {
        public static int Main(string[] args)
        {
            KNmMcheq server = new KNmMcheq();
            server.Set_Appserver(args[0], args[1]);
            object login;
            string error;
            if (server.ProgramLogin(new object[] { args[2] }, out login, out error) == 1)
            {
                Console.WriteLine("Login refused: " + error);
                server.Dispose();
                return 1;
            }
            Console.WriteLine("BuscarFechaServidor: " + server.BuscarFechaServidor());
            object generic;
            int count = server.Generic(new object[] { args[2], "Generic" }, out generic);
            Console.WriteLine("Generic: " + count + " " + string.Join(", ", (object[])generic));
            int errorCount, recsOut;
            object ownerData = "", parameters = DBNull.Value;
            Console.WriteLine("AS_ApplyUpdates: " + server.AS_ApplyUpdates("Example", "Delta of " + args[2], 0, out errorCount, ref ownerData) + ", errors " + errorCount);
            Console.WriteLine("AS_GetRecords: " + server.AS_GetRecords("Example", -1, out recsOut, 0, null, ref parameters, ref ownerData) + ", records " + recsOut);
            server.Dispose();
            return 0;
        }
    }
}
