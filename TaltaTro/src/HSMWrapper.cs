/*
 * Defines the HSM permission bits, the managed HSM summary that HSM_INFO.ToHsmInfo fills in, and
 * an exception that carries a RET_CODE.
 */
using System;

namespace TaltaTro
{

    /// <summary>
    /// Filled from a 16-bit flags field, and every bit here, including 0x800, fits in 16 bits.
    /// </summary>
    public enum HSMPermission : int
    {
        InitDevices = 0x00000001,
        RepairAdmin = 0x00000002,
        CalculateOTP = 0x00000004,
        ExportKeys = 0x00000008,
        RootDevice = 0x00000800,
    }

    public struct HsmInfo
    {
        public HSMSerialNumber serialNumber;
        public string label;
        public string enterpriseName;
        public HSMPermission permissionFlag;
    }

    /// <summary>
    /// HSM Exception class
    /// </summary>
    class HSMException : Exception
    {
        readonly RET_CODE ErrorCode;

        /// <summary>
        /// Enum.ToString yields the member name, or the number when the code has no named member.
        /// </summary>
        public HSMException(RET_CODE code)
            : base("HSMException: " + code.ToString())
        {
            ErrorCode = code;
        }
    }

}
