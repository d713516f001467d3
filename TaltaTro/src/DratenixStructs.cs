using System.Runtime.InteropServices;

namespace TaltaTro
{
    /// <summary>
    /// A device serial number as DEVICE_SN.ToDeviceSerialNumber returns it: the bytes before the NUL.
    /// </summary>
    public struct DratenixSerialNumber
    {
        public byte[] serialNumber;
    }

    /// <summary>
    /// An HSM serial number as HSM_INFO.ToHsmInfo returns it: the first cbSN bytes of arSN.
    /// </summary>
    public struct HSMSerialNumber
    {
        public byte[] sn;
    }

    /// <summary>
    /// Native record filled by GetDeviceInfo. C layout (48 bytes): int32 dwFlags (DratenixDeviceFlags);
    /// int8 eOtpType (OTP_TYPE); 3 bytes padding; uint64 qwSWVer (the firmware version that
    /// PrintSoftwareVersion prints); char szEnterprise[32] (ASCII, NUL-terminated unless full).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DratenixDeviceInfo
    {
        public DratenixDeviceFlags dwFlags;
        public EnterpriseDllWrapper.OTP_TYPE eOtpType;
        public ulong qwSWVer;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szEnterprise;
    }

    /// <summary>
    /// Native device policy, read by GetDeviceInfo and written by ChangeDeviceConfig. C layout (12 bytes):
    /// uint32 dwFlags (PolicyFlags); uint32 dwROMask (PolicyROMask); uint8 nUserMaxNoA; uint8 nAdminMaxNoA;
    /// uint8 nMinPassLen; 1 byte padding. The OTP type the mask also guards is passed beside the policy.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DratenixDevicePolicy
    {
        public PolicyFlags dwFlags;
        public PolicyROMask dwROMask;
        public byte nUserMaxNoA;
        public byte nAdminMaxNoA;
        public byte nMinPassLen;
    }

    /// <summary>
    /// Native extended device configuration read by GetExDeviceConfig; it is what EX_INIT_CONFIG set at
    /// initialisation. C layout (32 bytes): uint32 cbSize; uint32 dwContentFlags; char szECDomainParamsName[24].
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DratenixDeviceExtentedConfig
    {
        public uint cbSize;
        public uint dwContentFlags;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
        public string szECDomainParamsName;
    }

    /// <summary>
    /// Native ESS connection parameters given to SetESSConnectionParameters. C layout (132 bytes):
    /// int32 dwFlags (EssConnectionFlags); uint16 wszHostName[64] (UTF-16, NUL-terminated).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DratenixDeviceEssConnectionParameters
    {
        public EssConnectionFlags dwFlags;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string wszHostName;
    }
}
