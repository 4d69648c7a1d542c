/*
 * Exposes a COM server object that implements Midas.IAppServer and IKNmMcheq by forwarding each
 * call to a WCF channel typed IKNmMcheqWCF. Set_Appserver must run first, because it creates the
 * channel and records the endpoint arguments. ProgramLogin stores its input so that a later
 * reconnect can log in again with the same data. Every method turns WCF faults and other errors
 * into COMException. After a communication error or timeout, AS_ApplyUpdates, AS_GetRecords and
 * EjecutarSQL rebuild the channel through InicializaServer and call once more; four other AS_
 * methods do this only after a communication error.
 */
using KactusDiscovery;
using KNmMcheqBD.ServiceReference;
using System;
using System.ServiceModel;
using System.Runtime.InteropServices;

namespace KNmMcheqBD
{
    /// <summary>
    /// AutoDual generates a class interface from the public members for early and late binding. COM
    /// clients create the class by the ProgId and Guid, so changing either breaks registered
    /// clients.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("KNmMcheqBD.KNmMcheq")]
    [ComVisible(true)]
    [Guid("27150C5E-3B56-4110-9D68-F0B8E500E95B")]
    public class KNmMcheq : IKNmMcheq, Midas.IAppServer, IDisposable
    {
        /// <summary>
        /// Null until Set_Appserver runs. A call made before that raises a NullReferenceException
        /// inside the try, and in most methods the general catch reports it as a COMException whose
        /// text starts with System.NullReferenceException.
        /// </summary>
        private IKNmMcheqWCF com = null;
        /// <summary>
        /// Shown to the COM caller after timeouts, and in several methods after communication
        /// errors, placed after the exception type name. For example, "System.TimeoutException" is
        /// followed directly by this text, or by two spaces and then this text in the methods that
        /// use a separator.
        /// </summary>
        private string Message = "El tiempo de inactividad ha sido superado, por favor ingrese nuevamente";
        /// <summary>
        /// Holds the input of the last ProgramLogin call, which InicializaServer replays.
        /// g_data_out and g_Txterror only receive the results of that replayed login.
        /// </summary>
        private Object g_data_in;
        private Object g_data_out;
        private string g_Txterror;
        /// <summary>
        /// With g_ServiceName, holds the last Set_Appserver arguments so a reconnect builds a
        /// channel to the same target.
        /// </summary>
        private string g_AppserverAddress;
        private string g_ServiceName;

        /// <summary>
        /// Rebuilds the channel to the endpoint saved by Set_Appserver and logs in again with the
        /// saved login input. Only a return of 1 from ProgramLogin counts as failure. ProgramLogin
        /// returns 0 when the new channel also fails to communicate or times out, so that case does
        /// not throw here and the caller's retry goes ahead on the new channel.
        /// </summary>
        private void InicializaServer()
        {
            Set_Appserver(g_AppserverAddress, g_ServiceName);
            if(ProgramLogin(g_data_in, out g_data_out,out g_Txterror)==1)
            {
                throw new COMException(g_Txterror);
            }
        }
        public object AS_ApplyUpdates(string ProviderName, object Delta, int MaxErrors, out int ErrorCount, ref object OwnerData)
        {
            try
            {
                object obj = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                // A null result becomes DBNull.Value, so a COM caller receives a Variant null
                // instead of an empty Variant.
                if (obj == null)
                {
                    return DBNull.Value;
                }

                return obj;
            }
            catch (FaultException ExFault)
            {
                // FaultException derives from CommunicationException, so this catch must stay
                // before the CommunicationException catch. A fault raised by the service is
                // reported and never retried.
                throw new COMException(ExFault.Message);
            }
            catch (CommunicationException)
            {
                // The retry call is outside the try, so a second failure is not converted to a
                // COMException and is not retried again.
                InicializaServer();
                object obj = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                if (obj == null)
                {
                    return DBNull.Value;
                }

                return obj;
            }
            catch (TimeoutException)
            {
                //Timeout . Actualizar Lista de Servidores por Balanceo de Carga
                InicializaServer();
                // TimeoutException is not a CommunicationException, so it needs its own catch to
                // get the same reconnect and single retry.
                object obj = com.AS_ApplyUpdates(ProviderName, Delta, MaxErrors, out ErrorCount, ref OwnerData);
                if (obj == null)
                {
                    return DBNull.Value;
                }

                return obj;
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + ex.Message);
                
            }
        }

        public object AS_GetRecords(string ProviderName, int Count, out int RecsOut, int Options, string CommandText, ref object Params, ref object OwnerData)
        {
            if (CommandText == null)
            {
                CommandText = "";
            }
            // The contract takes Params as object[], so the value is normalised first. DBNull
            // becomes "" and then { "" }, a scalar 5 becomes { 5 }, and an object[] is passed
            // through as is.
            if (Params is DBNull)
            {
                Params = "";
            }
            object[] Parameters;

            if (Params is object[] && !(Params is DBNull))
            {
                Parameters = (object[])Params;
            }
            else
            {
                Parameters = new object[1] { Params };
            }
            try
            {
                object obj = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref Parameters, ref OwnerData);
                // On return the caller's Params holds an empty string. Values the service writes
                // back into Parameters are not handed to the COM caller.
                Params = "";
                return obj;
            }
            catch (FaultException ExFault)
            {
                throw new COMException(ExFault.Message);
            }
            catch (CommunicationException)
            {
                //Timeout . Actualizar Lista de Servidores por Balanceo de Carga
                InicializaServer();

                object obj = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref Parameters, ref OwnerData);
                Params = "";
                return obj;
            }
            catch (TimeoutException)
            {

                //Timeout . Actualizar Lista de Servidores por Balanceo de Carga
                InicializaServer();

                object obj = com.AS_GetRecords(ProviderName, Count, out RecsOut, Options, CommandText, ref Parameters, ref OwnerData);
                Params = "";
                return obj;
            }
            catch (Exception ex)
            {

                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        public object AS_DataRequest(string ProviderName, object Data)
        {
            object[] vDataIn;

            // Any Data that is not DBNull is cast to object[] before the try, so a value of
            // another type raises InvalidCastException directly instead of a COMException. DBNull
            // is sent as { "" }.
            if (!(Data is DBNull))
            {
                vDataIn = (object[])Data;

            }
            else
            {
                vDataIn = new object[1] { "" };
            }
            try
            {
                return com.AS_DataRequest(ProviderName, vDataIn);
            }
            catch (FaultException ExFault)
            {
                throw new COMException(ExFault.Message);
            }
            catch (CommunicationException)
            {
                //Timeout . Actualizar Lista de Servidores por Balanceo de Carga
                InicializaServer();
                return com.AS_DataRequest(ProviderName, vDataIn);
            }
            catch (TimeoutException ex)
            {
                // A timeout here is not retried, unlike a communication error, and the caller gets
                // the type name followed by the inactivity text. AS_GetProviderNames, AS_GetParams
                // and AS_RowRequest handle timeouts the same way.
                throw new COMException(ex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {

                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        public object AS_GetProviderNames()
        {
            try
            {
                return com.AS_GetProviderNames();
            }
            catch (FaultException ExFault)
            {
                throw new COMException(ExFault.Message);
            }
            catch (CommunicationException)
            {
                //Timeout . Actualizar Lista de Servidores por Balanceo de Carga
                InicializaServer();
                return com.AS_GetProviderNames();
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {

                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        public object AS_GetParams(string ProviderName, ref object OwnerData)
        {
            try
            {
                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (FaultException ExFault)
            {
                throw new COMException(ExFault.Message);
            }
            catch (CommunicationException)
            {
                //Timeout . Actualizar Lista de Servidores por Balanceo de Carga
                InicializaServer();

                return com.AS_GetParams(ProviderName, ref OwnerData);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {

                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        public object AS_RowRequest(string ProviderName, object Row, int RequestType, ref object OwnerData)
        {
            try
            {
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (FaultException ExFault)
            {
                throw new COMException(ExFault.Message);
            }
            catch (CommunicationException)
            {
                //Timeout . Actualizar Lista de Servidores por Balanceo de Carga
                InicializaServer();
                return com.AS_RowRequest(ProviderName, Row, RequestType, ref OwnerData);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {

                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        public void AS_Execute(string ProviderName, string CommandText, ref object Params, ref object OwnerData)
        {
            try
            {
                com.AS_Execute(ProviderName, CommandText, ref Params, ref OwnerData);
            }
            catch (FaultException ExFault)
            {
                throw new COMException(ExFault.Message);
            }
            catch (CommunicationException ex)
            {
                // AS_Execute never reconnects. A communication error is passed on with only its
                // own message, and a timeout with the inactivity text.
                throw new COMException(ex.Message);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {

                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        public int ProgramLogin(Object p_data_in, out Object p_data_out, out string p_txtError)
        {
            try
            {
                // The input is stored before the cast and the service call, so InicializaServer
                // replays it even when this login fails.
                g_data_in = p_data_in;
                object[] pDataIN = (object[])p_data_in;
                object[] pDataOUT;
                int vReturn = com.ProgramLogin(pDataIN, out pDataOUT, out p_txtError);
                p_data_out = pDataOUT;
                return vReturn;

            }
            catch (FaultException ExFault)
            {
                throw new COMException(ExFault.Message);
            }
            catch (CommunicationException ExCommunication)
            {
                // Communication errors and timeouts are returned, not thrown: the result is 0,
                // p_data_out holds a boxed 0, and p_txtError carries the exception text.
                p_data_out = 0;
                p_txtError = ExCommunication.Message;
                return 0;
            }
            catch (TimeoutException ExTime)
            {
                p_data_out = 0;
                p_txtError = ExTime.Message;
                return 0;
            }
            catch (Exception ex)
            {

                // Other errors, including a p_data_in that is not an object[], reach the caller as
                // a COMException carrying only the message, without the type name.
                throw new COMException(ex.Message);
            }
        }

        public int Generic(object pDataIN, out object pDataOUT)
        {
            object[] vDato;
            // DBNull input is sent as { "" }. Any other value must be an object[], and a value of
            // another type fails the cast before the try.
            if (pDataIN is DBNull)
            {
                vDato = new object[1] { "" };
            }
            else
            {
                vDato = (object[])pDataIN;
            }
            try
            {
                object[] pDataOut;
                int vReturn = com.Generic(vDato, out pDataOut);
                pDataOUT = pDataOut;
                return vReturn;
            }
            catch (FaultException ExFault)
            {
                throw new COMException(ExFault.Message);
            }
            catch (CommunicationException ex)
            {
                // Generic never reconnects, and both communication errors and timeouts report the
                // inactivity text.
                throw new COMException(ex.GetType().FullName + Message);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + Message);
            }
            catch (Exception ex)
            {

                throw new COMException(ex.GetType().FullName + ex.Message);
            }
        }

        public DateTime BuscarFechaServidor()
        {
            try
            {
                // Returns the DateTime the service sends back without any reconnect attempt. From
                // here on, error texts join the type name and message with two spaces.
                return com.BuscarFechaServidor();
            }
            catch (FaultException ExFault)
            {
                throw new COMException(ExFault.Message);
            }
            catch (CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        public void ActualizarSalidas(string pStCodProg)
        {
            try
            {
                com.ActualizarSalidas(pStCodProg);
            }
            catch (FaultException ExFault)
            {
                throw new COMException(ExFault.Message);
            }
            catch (CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        public void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT)
        {
            try
            {
                // A pArrPrograma that is not an object[] fails this cast inside the try, so the
                // caller receives a COMException that starts with System.InvalidCastException.
                // GenerarRMT, AsignaEmpresa and EjecutarSQL cast their input the same way.
                object[] vArray = (object[])pArrPrograma;
                object[] vDataOUT;
                com.BuscarPathProgramaArreglo(vArray, pStParams, pStTipUsua, pStCodUsua, out vDataOUT);
                pDataOUT = vDataOUT;

            }
            catch (FaultException ExFault)
            {
                throw new COMException(ExFault.Message);
            }
            catch (CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }

            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        public int GenerarRMT(object pDataIN)
        {
            try
            {
                object[] vDato = (object[])pDataIN;

                return com.GenerarRMT(vDato);
            }
            catch (FaultException ExFault)
            {
                throw new COMException(ExFault.Message);
            }
            catch (CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        public void AsignaEmpresa(object pDataIN)
        {
            try
            {
                object[] vDato = (object[])pDataIN;

                com.AsignaEmpresa(vDato);
            }
            catch (FaultException ExFault)
            {
                throw new COMException(ExFault.Message);
            }
            catch (CommunicationException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (TimeoutException ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + Message);
            }
            catch (Exception ex)
            {
                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        public void Set_Appserver(string valueA, string valueB)
        {
            g_AppserverAddress = valueA;
            g_ServiceName = valueB;
            // Aborts the previous channel before replacing it, since after a lost session it may be
            // faulted; the arguments are kept for InicializaServer.
            ServiceWrapper<IKNmMcheqWCF> client = new ServiceWrapper<IKNmMcheqWCF>(valueA, valueB);
            if (com != null)
            {
                ((IClientChannel)com).Abort();
            }
            // The new wrapper is built before the old channel is aborted, so if building it
            // throws, the previous channel stays in use. Only the channel is kept; the
            // ServiceWrapper object is not stored.
            com = client.Channel;
        }

        public int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError)
        {
            try
            {
                object[] vDato = (object[])pDataIN;
                object[] vDataOUT;
                int vRetorno = com.EjecutarSQL(vDato, out vDataOUT, out pStError);
                pDataOUT = vDataOUT;
                return (vRetorno);
            }
            catch (FaultException ExFault)
            {
                throw new COMException(ExFault.Message);
            }
            catch (CommunicationException)
            {
                //Timeout . Actualizar Lista de Servidores por Balanceo de Carga
                InicializaServer();
                // The retry casts pDataIN again because vDato from the try block is out of scope
                // here. pStError and pDataOUT then come from the retried call only.
                object[] vDato = (object[])pDataIN;
                object[] vDataOUT;
                int vRetorno = com.EjecutarSQL(vDato, out vDataOUT, out pStError);
                pDataOUT = vDataOUT;
                return (vRetorno);
            }
            catch (TimeoutException)
            {//Timeout . Actualizar Lista de Servidores por Balanceo de Carga
                InicializaServer();
                object[] vDato = (object[])pDataIN;
                object[] vDataOUT;
                int vRetorno = com.EjecutarSQL(vDato, out vDataOUT, out pStError);
                pDataOUT = vDataOUT;
                return (vRetorno);
            }
            catch (Exception ex)
            {

                throw new COMException(ex.GetType().FullName + "  " + ex.Message);
            }
        }

        private void OnChannelFaulted(object sender, EventArgs e)
        {
        }

        public void Dispose()
        {
            // Nothing is released if Set_Appserver was never called.
            if (com != null)
            {
                // A faulted channel is aborted because Close on a faulted WCF channel throws. A
                // channel in any other state is closed normally.
                if (((IClientChannel)com).State == CommunicationState.Faulted)
                {
                    ((IClientChannel)com).Abort();
                }
                else
                {
                    ((IClientChannel)com).Close();
                }
            }
        }
    }
}
