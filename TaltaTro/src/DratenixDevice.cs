/*
 * Defines the bit-flag enums and one plain struct that describe device policy, read-only policy
 * fields, device state, connection options and hardware error details. Each enum member is a
 * single bit, so values combine with bitwise OR and are tested with AND.
 */
namespace TaltaTro
{
    /// <summary>
    /// Dratenix device policy flags
    /// </summary>
    public enum PolicyFlags : uint
    {
        /// <summary>
        /// Backed by uint so that the top bit, 0x80000000, can be written without an unchecked
        /// cast.
        /// </summary>
        UserCanLogin = 0x00000001,

        UserWrProtectPublic = 0x00000002,
        UserWrProtectPrivate = 0x00000004,
        UserSeeAdminLoginTime = 0x00000008,
        StrongPasswordRequired = 0x00000010,
        LastLoginTimeChecking = 0x00000020,

        DeviceLabelLocked = 0x20000000,

        EnableResetKeys = 0x40000000,
        EnableClearDevice = 0x80000000,
    }

    /// <summary>
    /// The low six bits match PolicyFlags one for one, so the same bit test works on both enums.
    /// The high bits do not line up: 0x20000000 is DeviceLabelLocked in PolicyFlags but UserMaxNoA
    /// here.
    /// </summary>
    public enum PolicyROMask : uint
    {
        UserCanLogin = 0x00000001,


        UserWrProtectPublic = 0x00000002,
        UserWrProtectPrivate = 0x00000004,
        UserSeeAdminLoginTime = 0x00000008,
        StrongPasswordRequired = 0x00000010,
        LastLoginTimeChecking = 0x00000020,


        OtpType = 0x10000000,


        UserMaxNoA = 0x20000000,
        AdminMaxNoA = 0x40000000,
        MinPassLen = 0x80000000,
    }


    public enum DratenixDeviceFlags : int
    {
        Enterprise = 0x00000001,
        Nullpassword = 0x00000002,
        KeysReset = 0x00000004,
        EssGranted = 0x00000008,
        /// <summary>
        /// 0x80000000 is larger than int.MaxValue, so the unchecked cast is needed to store it in
        /// an int-backed enum, where it becomes int.MinValue.
        /// </summary>
        Initialized = unchecked((int)0x80000000),
    }


    public enum EssConnectionFlags : int
    {
        ClientAllowHashChange = 1,

        ClientAllowShowDetails = 2,

        AllowDifferentHostName = 4,
    }


    /// <summary>
    /// Passed by ref to GetLastHardwareErrorInfo, so the field order here is the native layout:
    /// four ushorts, then two uints, 16 bytes in total.
    /// </summary>
    public struct DratenixHwErrorInfo
    {
        public ushort wBizError;
        public ushort wCmdCode;
        public ushort wLowError;
        public ushort wPhiError;
        public uint dwSysError;
        public uint dwDetails;
    }
}
