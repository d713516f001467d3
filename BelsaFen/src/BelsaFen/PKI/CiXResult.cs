using System;
using System.Runtime.InteropServices;

namespace BelsaFen.PKI
{
    /// <summary>
    /// Результат вызова функции CiX509API.
    /// Returned by value from every native call. Layout (sequential, 8 bytes, blittable), mirrored
    /// by the native side as  struct { int32 ErrorCode; int32 SeverityLevel; }.
    /// default(CiXResult) is success: code 0, severity sevSuccess.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CiXResult
    {
        /// <summary>
        /// Уровень серьезности результата. A warning still counts as successful.
        /// </summary>
        public enum TCiXSeverityLevel : Int32
        {
            sevSuccess = 0,
            sevWarning = 1,
            sevError = 2,
        }

        /// <summary>
        /// Код результата: CixErrCode for errors, CixWarnCode values for warnings.
        /// </summary>
        public readonly CixErrCode ErrorCode;
        public readonly TCiXSeverityLevel SeverityLevel;

        public bool IsSuccessful => SeverityLevel != TCiXSeverityLevel.sevError;
    }

    /// <summary>
    /// Коды ошибок CiX509API. The text of any code comes from CiXCtx.GetTextByCode.
    /// </summary>
    public enum CixErrCode : Int32
    {
        CiX_SUCCESS = 0,
        CiX_ERR_KEY_ALREADY_GENERATED = 113,
    }
}
