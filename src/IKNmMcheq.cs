/*
 * Declares the COM-visible interface that COM clients use to reach the service: endpoint setup,
 * login, generic and SQL requests, and several lookups.
 */
using System;
using System.Runtime.InteropServices;

namespace KNmMcheqBD
{
    /// <summary>
    /// The fixed Guid is this interface's COM identity, and clients bound to it depend on it and on
    /// the member order.
    /// </summary>
    [ComVisible(true)]
    [Guid("F49FD354-CF67-4E43-A413-53D8311E1C2F")]
    public interface IKNmMcheq
    {
        void Set_Appserver(string valueA, string valueB);
        int ProgramLogin(Object p_data_in, out Object p_data_out, out string p_txtError);
        int Generic(object pDataIN, out object pDataOUT);
        DateTime BuscarFechaServidor();
        void ActualizarSalidas(string pStCodProg);
        void BuscarPathProgramaArreglo(object pArrPrograma, string pStParams, string pStTipUsua, string pStCodUsua, out object pDataOUT);
        int GenerarRMT(object pDataIN);
        void AsignaEmpresa(object pDataIN);
        int EjecutarSQL(object pDataIN, out object pDataOUT, out string pStError);
    }
}
