/*
 * Writes one System.Diagnostics.Trace line when a CiX509API call is entered and one when it exits,
 * "CiX >" or "CiX <" followed by the call's LogFuncId name, so each pair of lines brackets one
 * call in the trace output.
 */
using System;
using System.Diagnostics;

namespace BelsaFen.PKI
{
    /// <summary>
    /// Журнал вызовов CiX509API (вход и выход из функций) через System.Diagnostics.Trace.
    /// </summary>
    public static class CipherLog
    {
        public static void LogFunctionEnter(LogFuncId id)
        {
            Trace.WriteLine("CiX > " + id);
        }

        public static void LogFunctionExit(LogFuncId id)
        {
            Trace.WriteLine("CiX < " + id);
        }
    }

    /// <summary>
    /// Идентификаторы функций для журнала.
    /// </summary>
    public enum LogFuncId
    {
        /// <summary>
        /// Enum ToString gives the member name, so these names, spelling included, are what the
        /// trace shows; a value outside them prints as its number.
        /// </summary>
        Cix_Initialize,
        CiX_Deinitalize,
        CiX_CreateCtx,
        CiX_LoadCtx,
        CiX_GenerateKeys,
        CiX_GenerateKeys_Params,
        CiX_OpenDataBase,
        CiX_CloseDataBase,
        CiX_ConfirmUserRequest,
        CiX_CheckAdminCtx,
        CiX_GetX509ObjectView,
        CiX_GetX509ObjectView_Getsize,
        CiX_GetX509ObjectView_GetContent,
        CiX_ProduseLockRequest,
        Dispose_CiX_DestroyCtx,
        CiX_EnumDBX509Objects,
        CiX_EnumDBX509ObjectsEx,
    }
}
