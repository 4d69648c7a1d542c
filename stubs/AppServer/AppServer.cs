// Stand-in for the application server, which can't be had here: a plain WCF host of IKNmMcheqWCF
// whose answers are computed from what the client sends. It prints a line for each call it serves.
using KNmMcheqBD.ServiceReference;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

namespace AppServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, IncludeExceptionDetailInFaults = true)]
    public class AppServer : IKNmMcheqWCF
    {
        /// <summary>The data packets of all sessions, by provider name.</summary>
        private static readonly Dictionary<string, object> Packets = new Dictionary<string, object>();
        private bool loggedIn;
        private object[] empresa;
        private string salidas;

        /// <summary>Hosts the stand-in at address until the returned host is closed.</summary>
        public static ServiceHost Start(string address)
        {
            ServiceHost host = new ServiceHost(typeof(AppServer));
            host.AddServiceEndpoint(typeof(IKNmMcheqWCF), new NetTcpBinding(SecurityMode.None), address);
            host.Open();
            return host;
        }

        public static void Main(string[] args)
        {
            using (ServiceHost host = Start(args[0]))
            {
                Console.WriteLine("Serving " + args[0] + " until end of input");
                while (Console.ReadLine() != null)
                {
                }
            }
        }

        private static string Show(object value)
        {
            object[] values = value as object[];
            return values == null ? Convert.ToString(value) : "[" + string.Join(", ", values.Select(Show)) + "]";
        }

        /// <summary>Prints the call and refuses it when the session has not logged in.</summary>
        private void Serve(string operation, params object[] args)
        {
            Console.WriteLine(operation + "(" + string.Join(", ", args.Select(Show)) + ")");
            if (!loggedIn)
            {
                throw new FaultException("The session is not logged in");
            }
        }

        private static object Packet(string providerName)
        {
            lock (Packets)
            {
                object packet;
                if (!Packets.TryGetValue(providerName, out packet))
                {
                    throw new FaultException("No data is kept for provider " + providerName);
                }
                return packet;
            }
        }

        private static void Keep(string providerName, object packet)
        {
            lock (Packets)
            {
                Packets[providerName] = packet;
            }
        }

        public int ProgramLogin(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            Console.WriteLine("ProgramLogin(" + Show(pDataIN) + ")");
            string user = Convert.ToString(pDataIN[0]);
            loggedIn = user != "";
            pDataOUT = loggedIn ? new object[] { user, OperationContext.Current.SessionId } : new object[0];
            pStError = loggedIn ? "" : "An empty user can't log in";
            return loggedIn ? 0 : 1;
        }

        public int Generic(object[] pDataIN, out object[] pDataOUT)
        {
            Serve("Generic", (object)pDataIN);
            pDataOUT = pDataIN;
            return pDataIN.Length;
        }

        public DateTime BuscarFechaServidor()
        {
            Serve("BuscarFechaServidor");
            return DateTime.Now;
        }

        public void ActualizarSalidas(string pStCodProg)
        {
            Serve("ActualizarSalidas", pStCodProg, "previous: " + salidas);
            salidas = pStCodProg;
        }

        public void BuscarPathProgramaArreglo(object[] pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object[] pDataOUT)
        {
            Serve("BuscarPathProgramaArreglo", pArrPrograma, pStParams, pStTipUsua, pStCodUsua);
            pDataOUT = pArrPrograma.Concat(new object[] { pStParams, pStTipUsua, pStCodUsua }).ToArray();
        }

        public int GenerarRMT(object[] pDataIN)
        {
            Serve("GenerarRMT", (object)pDataIN);
            return pDataIN.Length;
        }

        public void AsignaEmpresa(object[] pDataIN)
        {
            Serve("AsignaEmpresa", pDataIN, "previous: " + Show(empresa));
            empresa = pDataIN;
        }

        public int EjecutarSQL(object[] pDataIN, out object[] pDataOUT, out string pStError)
        {
            Serve("EjecutarSQL", (object)pDataIN);
            pDataOUT = pDataIN;
            pStError = "";
            return pDataIN.Length;
        }

        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            Serve("AS_ApplyUpdates", ProviderName, Delta, MaxErrors, OwnerData);
            Keep(ProviderName, Delta);
            ErrorCount = 0;
            return null;
        }

        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object[] Params, ref object OwnerData)
        {
            Serve("AS_GetRecords", ProviderName, Count, Options, CommandText, Params, OwnerData);
            RecsOut = Params.Length;
            return Packet(ProviderName);
        }

        public object AS_DataRequest(string ProviderName, object[] Data)
        {
            Serve("AS_DataRequest", ProviderName, Data);
            Packet(ProviderName);
            return string.Join(",", Data);
        }

        public object AS_GetProviderNames()
        {
            Serve("AS_GetProviderNames");
            lock (Packets)
            {
                return string.Join(",", Packets.Keys);
            }
        }

        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            Serve("AS_GetParams", ProviderName, OwnerData);
            return Packet(ProviderName);
        }

        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            Serve("AS_RowRequest", ProviderName, Row, RequestType, OwnerData);
            Packet(ProviderName);
            return Row;
        }

        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
        {
            Serve("AS_Execute", ProviderName, CommandText, Params, OwnerData);
            Keep(ProviderName, CommandText);
        }
    }
}
