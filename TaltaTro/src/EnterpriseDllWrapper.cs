/*
 * Declares platform-invoke entry points into EnterpriseLib.dll and the structs they fill in. The
 * calls cover listing and connecting to HSMs, logging in, initializing, repairing and configuring
 * devices, computing OTPs, and backing up or restoring virtual devices. Every import returns a
 * RET_CODE except the two time converters. An HSM handle comes from HSMConnect as an IntPtr and is
 * passed into the later HSM calls. Structs returned by native code are turned into managed values
 * by ToDeviceSerialNumber and ToHsmInfo, which stop at the first zero byte or use the reported
 * length. Small helpers turn bool into the 1/0 value the library takes and measure zero-terminated
 * strings within a bound.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;
using System.Text;

namespace TaltaTro
{
    /// <summary>
    /// Every member is a constant, a static method, an extern import or a nested type, so callers
    /// always reach it through the class name.
    /// </summary>
    public class EnterpriseDllWrapper
    {

        /// <summary>
        /// ToBOOL returns one of these two values for each uint flag parameter such as bRootHsm,
        /// bOverwriteExisting or bUnlockCD.
        /// </summary>
        private const uint WIN32_TRUE = 1;
        private const uint WIN32_FALSE = 0;

        /// <summary>
        /// Also serves as the SizeConst of the arSystemKey array in HSMEnterpriseInit.
        /// </summary>
        public const int DeviceLabelLength = 32;

        #region Dll imports

        /// <summary>
        /// The list comes back only as a raw pointer plus a count. The marshaller cannot size an
        /// out array from pdwHsmCount, so the caller must walk the memory with Marshal.
        /// </summary>
        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE HSMEnumerate(out IntPtr parHsmList, out uint pdwHsmCount);

        /// <summary>
        /// The serial number length travels as a byte, so at most 255 bytes of arHsmSN can be
        /// described. On success phHSM holds the handle that the other HSM calls take.
        /// </summary>
        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE HSMConnect(out IntPtr phHSM,
                                                 [In,
                                                 MarshalAs(UnmanagedType.LPArray)] byte[] arHsmSN,
                                                 byte cbHsmSN);

        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE HSMDisconnect(IntPtr hHSM);

        /// <summary>
        /// The enterprise name is marshalled as a single-byte ANSI string, unlike the UTF-16 labels
        /// and passwords elsewhere. bRootHsm takes ToBOOL output.
        /// </summary>
        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE HSMEnterpriseInit(IntPtr hHSM,
                                                        [MarshalAs(UnmanagedType.LPStr)] string szEnterpriseName,
                                                        [MarshalAs(UnmanagedType.LPArray, SizeConst = DeviceLabelLength)] byte[] arSystemKey,
                                                        uint bRootHsm);

        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE HSMClear(IntPtr hHSM);

        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE HSMCreateRoot(IntPtr hHSM,
                                                    [MarshalAs(UnmanagedType.LPWStr)] string wszHsmLabel,
                                                    [MarshalAs(UnmanagedType.LPWStr)] string wszInheritPassword,
                                                    uint dwKeyPurpose);

        /// <summary>
        /// Takes two open handles, a source HSM and a destination HSM, so both must be connected
        /// before the call.
        /// </summary>
        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE HSMInheritKeys(IntPtr hSrcHSM,
                                                     IntPtr hDstHSM,
                                                     [MarshalAs(UnmanagedType.LPWStr)] string wszHsmLabel,
                                                     ushort wPermFlags,
                                                     [MarshalAs(UnmanagedType.LPWStr)] string wszInheritPassword,
                                                     [MarshalAs(UnmanagedType.LPWStr)] string wszAccessPassword);

        /// <summary>
        /// [Out] copies the native bytes back into the managed array, so the caller must pass an
        /// array of at least 16 bytes.
        /// </summary>
        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE HSMGetKeyId(IntPtr hHSM,
                                                  [Out,
                                                  MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] byte[] arKeyId);

        /// <summary>
        /// Holds a 129-byte inline serial-number buffer. The buffer is reached through a pointer to
        /// its first byte rather than through a managed array.
        /// </summary>
        public struct DEVICE_SN
        {
            public const int SerialNumberLength = 129;

            /// <summary>
            /// Scans the pinned buffer for the first zero byte, but never past 129 bytes, and
            /// copies that many bytes out. For example, the bytes 'A','B',0 give a 2-byte array. A
            /// zero first byte gives an empty array, and a buffer with no zero copies all 129
            /// bytes.
            /// </summary>
            public unsafe DratenixSerialNumber ToDeviceSerialNumber()
            {
                var info = new DratenixSerialNumber();

                // The struct may live inside a movable object, so the field must be pinned before
                // its address is taken and read through a pointer.
                fixed (byte* msnBuffer = &DeviceSn.FixedElementField)
                {
                    int length = 0;

                    // The length check comes first, so no byte beyond the 129-byte buffer is read
                    // even when no terminator is present.
                    while (length < SerialNumberLength && msnBuffer[length] != 0)
                    {
                        length++;
                    }

                    info.serialNumber = new byte[length];
                    Marshal.Copy((IntPtr)msnBuffer, info.serialNumber, 0, length);
                }


                return info;
            }

            /// <summary>
            /// Size pads the struct to 129 bytes. The single declared byte is the start of the
            /// buffer; the remaining bytes are reachable only by pointer arithmetic from
            /// FixedElementField.
            /// </summary>
            [UnsafeValueType]
            [StructLayout(LayoutKind.Sequential, Size = SerialNumberLength)]
            public struct StaticBuffer
            {
                public byte FixedElementField;
            }

            public StaticBuffer DeviceSn;
        }

        /// <summary>
        /// The native order is 16 serial bytes, the count of valid serial bytes, one reserved byte,
        /// 16-bit flags, a 32-character label and 32 enterprise-name bytes. CharSet affects only
        /// wszLabel; the byte arrays stay single-byte.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)] // wszLabel is a UTF-16 ByValTStr; Mono reads a char[] ByValArray as single bytes
        public struct HSM_INFO
        {
            public const int LabelSize = 32;
            public const int EnterpriseSize = 32;

            /// <summary>
            /// Always 16 bytes in memory; cbSN says how many of them belong to the serial number.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16, ArraySubType = UnmanagedType.U1)]
            public byte[] arSN;

            public byte cbSN;
            public byte RFU;
            public ushort wFlags;

            /// <summary>
            /// SizeConst counts the terminator too, so at most 31 characters of label reach the
            /// managed string, which ends at the first zero.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = LabelSize)]
            public string wszLabel;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = EnterpriseSize, ArraySubType = UnmanagedType.U1)]
            public byte[] szEnterprise;

            /// <summary>
            /// Copies only the first cbSN serial bytes; with cbSN = 8 the result holds 8 bytes. If
            /// cbSN exceeds the 16 bytes of arSN, Array.Copy throws ArgumentException. The
            /// enterprise name is cut at its first zero byte, so 'E','N','T',0 becomes "ENT". The
            /// 16-bit flags widen to the int-backed HSMPermission without sign extension.
            /// </summary>
            public HsmInfo ToHsmInfo()
            {
                var info = new HsmInfo();

                info.serialNumber = new HSMSerialNumber();
                info.serialNumber.sn = new byte[cbSN];
                Array.Copy(arSN, info.serialNumber.sn, cbSN);
                info.permissionFlag = (HSMPermission)wFlags;
                info.label = wszLabel;
                info.enterpriseName = Encoding.ASCII.GetString(szEnterprise, 0, GetASCIIStringSize(szEnterprise));

                return info;
            }
        }

        /// <summary>
        /// HSM_INFO goes both ways by ref. Its ByValArray and ByValTStr fields are filled by the
        /// marshaller from the native buffer on return.
        /// </summary>
        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE HSMGetInfo(IntPtr hHSM,
                                                 [In, Out, MarshalAs(UnmanagedType.Struct)] ref HSM_INFO pHsmInfo);

        /// <summary>
        /// Bits that may be OR-ed together; the import passes them as an unsigned 32-bit value.
        /// </summary>
        public enum DEV_INIT_FLAG : int
        {
            SetDefCDWriteKey = 0x00000001,
            IgnoreCDUnlockError = 0x00000002,
        }

        /// <summary>
        /// sbyte-backed so that it marshals as a single signed byte (I1). otpDontChange is the only
        /// negative member.
        /// </summary>
        public enum OTP_TYPE : sbyte
        {
            otpDontChange = -1,
            Forbidden = 0,
            CDROM = 1,
            User = 2,
            Admin = 3,
        }

        /// <summary>
        /// The TimeStamp property has no storage, so the marshalled layout is only tsOTP, idUserDev
        /// and nOTP, in that order.
        /// </summary>
        public struct OTP_PARAMS
        {
            public uint tsOTP;
            public int idUserDev;

            /// <summary>
            /// Converts between tsOTP and DateTime by going through a FILETIME in both directions.
            /// Each direction relies on a native converter, so reading or writing it needs the
            /// native library.
            /// </summary>
            public System.DateTime TimeStamp
            {
                get
                {

                    // The two 32-bit halves are rejoined byte-wise, low half first. This avoids
                    // the sign extension that casting a negative int dwLowDateTime to long would
                    // cause. For example, low = 1 and high = 2 gives 0x0000000200000001.
                    var ts = ConvertTimeStampToFileTime(tsOTP);
                    var fileTimeLow = BitConverter.GetBytes(ts.dwLowDateTime);
                    var fileTimeHigh = BitConverter.GetBytes(ts.dwHighDateTime);
                    return System.DateTime.FromFileTimeUtc(BitConverter.ToInt64(fileTimeLow.Concat(fileTimeHigh).ToArray(), 0));
                }
                set
                {
                    // ToFileTimeUtc gives 100-nanosecond ticks since 1601 UTC and throws
                    // ArgumentOutOfRangeException for earlier dates. The ticks are then split back
                    // into the low and high halves of a FILETIME.
                    var ticks = value.ToFileTimeUtc();
                    var fileTime = BitConverter.GetBytes(ticks);
                    FILETIME f = new FILETIME();
                    f.dwLowDateTime = BitConverter.ToInt32(fileTime, 0);
                    f.dwHighDateTime = BitConverter.ToInt32(fileTime, 4);

                    tsOTP = ConvertFileTimeToTimeStamp(f);
                }
            }

            public ushort nOTP;
        }

        /// <summary>
        /// The fields are private, so the constructor is the only way to set them. cbSize carries
        /// the marshalled byte size of the struct.
        /// </summary>
        public struct EX_INIT_CONFIG
        {
            uint cbSize;
            uint dwContentFlags;
            /// <summary>
            /// With the default ANSI character set this is 24 single-byte characters including the
            /// terminator, so longer parameter names are truncated when marshalled.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            string szECDomainParamsName;


            /// <summary>
            /// dwContentFlags always starts at zero, and only the parameter name comes from the
            /// caller.
            /// </summary>
            public EX_INIT_CONFIG(string paramName)
            {
                dwContentFlags = 0;
                szECDomainParamsName = paramName;
                // A struct constructor must assign every field before it can pass this to a
                // method. Hence the placeholder zero, which is replaced once Marshal.SizeOf(this)
                // can run.
                cbSize = 0;

                //sizeof is not supported by csharp for known at compile -time types/
                cbSize = (uint)Marshal.SizeOf(this);

            }
        }

        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE HSMLogin(IntPtr hHSM,
                                               [MarshalAs(UnmanagedType.LPWStr)] string wszPassword);

        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE HSMLogout(IntPtr hHSM);

        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE HSMChangePassword(IntPtr hHSM,
                                                        [MarshalAs(UnmanagedType.LPWStr)] string wszCurPassword,
                                                        [MarshalAs(UnmanagedType.LPWStr)] string wszNewPassword);

        /// <summary>
        /// Virtual devices are identified by serial bytes and a byte-sized length, with the same
        /// 255-byte limit as HSMConnect.
        /// </summary>
        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE HSMPlugVirtualDevice([In,
                                                            MarshalAs(UnmanagedType.LPArray)] byte[] arSN, byte cbSN);

        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE HSMUnplugVirtualDevice([In,
                                                              MarshalAs(UnmanagedType.LPArray)] byte[] arSN, byte cbSN);


        /// <summary>
        /// Returns a raw pointer and a device count, which the caller reads with Marshal for the
        /// same reason as in HSMEnumerate.
        /// </summary>
        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE ListDevices(out IntPtr pmszSNs,
                                                  out uint pcDevices);

        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE FreeMemory(IntPtr pMem);

        /// <summary>
        /// The label goes out as a raw pointer, so the caller owns and sizes that buffer.
        /// GetStringUniSafe can read it back without going past a chosen character count.
        /// </summary>
        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE GetDeviceInfo([In,
                                                    MarshalAs(UnmanagedType.LPArray)] byte[] szSN,
                                                    [In, Out, MarshalAs(UnmanagedType.Struct)] ref DratenixDeviceInfo pDevInfo,
                                                    [In, Out, MarshalAs(UnmanagedType.Struct)] ref DratenixDevicePolicy pDevPolicy,
                                                    IntPtr wszLabel);

        //Workaround for optional structures
        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE InitializeDeviceEx2(IntPtr hHSM,
                                                        [MarshalAs(UnmanagedType.LPArray)] byte[] szSN,
                                                        [In, Out, MarshalAs(UnmanagedType.Struct)] ref OTP_PARAMS pOTPParams,
                                                        [MarshalAs(UnmanagedType.LPWStr)] string wszAdminPassword,
                                                        [MarshalAs(UnmanagedType.LPWStr)] string wszAdminPwdHint,
                                                        [MarshalAs(UnmanagedType.I1)] OTP_TYPE eOTPType,
                                                        [MarshalAs(UnmanagedType.U4)] DEV_INIT_FLAG dwInitFlags,
                                                        [MarshalAs(UnmanagedType.Struct)] ref EX_INIT_CONFIG pExInitConfig);

        /// <summary>
        /// This overload lets the caller send IntPtr.Zero for the extended config. The other
        /// overload marshals an EX_INIT_CONFIG by reference.
        /// </summary>
        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE InitializeDeviceEx2(IntPtr hHSM,
                                                        [MarshalAs(UnmanagedType.LPArray)] byte[] szSN,
                                                        [In, Out, MarshalAs(UnmanagedType.Struct)] ref OTP_PARAMS pOTPParams,
                                                        [MarshalAs(UnmanagedType.LPWStr)] string wszAdminPassword,
                                                        [MarshalAs(UnmanagedType.LPWStr)] string wszAdminPwdHint,
                                                        [MarshalAs(UnmanagedType.I1)] OTP_TYPE eOTPType,
                                                        [MarshalAs(UnmanagedType.U4)] DEV_INIT_FLAG dwInitFlags,
                                                        IntPtr pExInitConfig);

        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE RepairDevice(IntPtr hHSM,
                                                    [MarshalAs(UnmanagedType.LPArray)] byte[] szSN,
                                                    [In, Out, MarshalAs(UnmanagedType.Struct)] ref OTP_PARAMS pOTPParams,
                                                    [MarshalAs(UnmanagedType.LPWStr)] string wszNewAdminPass);


        /// <summary>
        /// Same as RepairDevice with one extra uint flag, which takes ToBOOL output.
        /// </summary>
        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE RepairDeviceEx(IntPtr hHSM,
                                                    [MarshalAs(UnmanagedType.LPArray)] byte[] szSN,
                                                    [In, Out, MarshalAs(UnmanagedType.Struct)] ref OTP_PARAMS pOTPParams,
                                                    [MarshalAs(UnmanagedType.LPWStr)] string wszNewAdminPass,
                                                    uint bSetDefCDWriteKey);


        //Workaround for optional structures
        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE ChangeDeviceConfig([MarshalAs(UnmanagedType.LPArray)] byte[] szSN,
                                                        [MarshalAs(UnmanagedType.LPWStr)] string wszAdminPassword,
                                                        [In, Out, MarshalAs(UnmanagedType.Struct)] ref DratenixDevicePolicy pDevPolicy,
                                                        [MarshalAs(UnmanagedType.LPWStr)] string wszDeviceLabel,
                                                        [MarshalAs(UnmanagedType.I1)] OTP_TYPE eOTPType,
                                                        uint bSetPersonalMode);

        /// <summary>
        /// This overload lets the caller send IntPtr.Zero instead of a policy struct.
        /// bSetPersonalMode takes ToBOOL output.
        /// </summary>
        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE ChangeDeviceConfig([MarshalAs(UnmanagedType.LPArray)] byte[] szSN,
                                                        [MarshalAs(UnmanagedType.LPWStr)] string wszAdminPassword,
                                                        IntPtr pDevPolicy,
                                                        [MarshalAs(UnmanagedType.LPWStr)] string wszDeviceLabel,
                                                        [MarshalAs(UnmanagedType.I1)] OTP_TYPE eOTPType,
                                                        uint bSetPersonalMode);




        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE ResetCDWriteKey([MarshalAs(UnmanagedType.LPArray)] byte[] szSN,
                                                    [MarshalAs(UnmanagedType.LPWStr)] string wszAdminPassword,
                                                    uint bUnlockCD);

        /// <summary>
        /// The request string is marshalled as ANSI, and the parsed fields are written into the out
        /// OTP_PARAMS.
        /// </summary>
        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE ParseOTPRequest([MarshalAs(UnmanagedType.LPStr)] string szRequest,
                                                      [MarshalAs(UnmanagedType.Struct)] out OTP_PARAMS pOTPParams);

        /// <summary>
        /// szOTP is a raw pointer, so the caller allocates the output buffer. bInsertDelimiters
        /// takes ToBOOL output.
        /// </summary>
        [DllImport("EnterpriseLib.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern RET_CODE CalculateOTP(IntPtr hHSM,
                                                    [MarshalAs(UnmanagedType.LPArray)] byte[] szSN,
                                                    [MarshalAs(UnmanagedType.LPStr)] string szRequest,
                                                    [In, Out, MarshalAs(UnmanagedType.Struct)] ref OTP_PARAMS pOTPParams,
                                                    IntPtr szOTP,
                                                    uint bInsertDelimiters);


        /// <summary>
        /// Four single-byte counters in native order, 4 bytes in total, written by GetRestAttempts
        /// through its out parameter.
        /// </summary>
        public struct AUTH_ATTEMPTS
        {
            byte nAdminRestNoA;
            byte nAdminMaxNoA;
            byte nUserRestNoA;
            byte nUserMaxNoA;
        }

        /// <summary>
        /// Same field order and 16-byte size as DratenixHwErrorInfo, which is the type
        /// GetLastHardwareErrorInfo takes.
        /// </summary>
        public struct HW_ERROR_INFO
        {
            private ushort wBizError;
            private ushort wCmdCode;
            private ushort wLowError;
            private ushort wPhiError;
            private uint dwSysError;
            private uint dwDetails;
        }

        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE GetRestAttempts([In,
                                                        MarshalAs(UnmanagedType.LPArray)] byte[] szSN,
                                                        [MarshalAs(UnmanagedType.Struct)] out AUTH_ATTEMPTS pRestNoA);

        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE SafeEjectDevice([In,
                                                       MarshalAs(UnmanagedType.LPArray)] byte[] szSN);

        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE SafeEjectAllDevices();

        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE TestAdminPass([In,
                                                     MarshalAs(UnmanagedType.LPArray)] byte[] szSN,
                                                     [In,
                                                     MarshalAs(UnmanagedType.LPWStr)] string wszAdminPass);

        /// <summary>
        /// The caller allocates the character buffer, and [Out] copies the result back into it.
        /// qwSWVer goes by value as 64 bits.
        /// </summary>
        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE PrintSoftwareVersion([Out,
                                                              MarshalAs(UnmanagedType.LPArray)] char[] szVersion,
                                                              ulong qwSWVer);

        /// <summary>
        /// Both declarations bind to the same native export through EntryPoint. The IntPtr form
        /// accepts IntPtr.Zero for the buffer, and the array form marshals a managed uint[] both
        /// ways. pnCount is ref, so the native side can read the count and write one back.
        /// </summary>
        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE GetSupportedECKeyLengths(ref uint pnCount, IntPtr anBitLengths);

        [DllImport("EnterpriseLib.dll", EntryPoint = "GetSupportedECKeyLengths", SetLastError = true)]
        public static extern RET_CODE GetSupportedECKeyLengthsArray(ref uint pnCount,
                                                                   [In, Out,
                                                                   MarshalAs(UnmanagedType.LPArray)] uint[] anBitLengths);

        /// <summary>
        /// Uses the same two-declaration pattern as the key-length call. pcbSize and chDelimiter
        /// are ref, so both can be read and updated by the native side.
        /// </summary>
        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE GetSupportedECDomainParams(uint nBitLength, ref uint pcbSize, IntPtr mszECDomainParamsList, ref byte chDelimiter);

        [DllImport("EnterpriseLib.dll", EntryPoint = "GetSupportedECDomainParams", SetLastError = true)]
        public static extern RET_CODE GetSupportedECDomainParamsArray(uint nBitLength, ref uint pcbSize,
                                                                     [In, Out,
                                                                     MarshalAs(UnmanagedType.LPArray)] byte[] mszECDomainParamsList, ref byte chDelimiter);

        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE GetExDeviceConfig([In, MarshalAs(UnmanagedType.LPArray)] byte[] szSN,
                                                        [In, Out, MarshalAs(UnmanagedType.Struct)] ref DratenixDeviceExtentedConfig pExDeviceCfg);

        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE SetESSConnectionParameters([In, MarshalAs(UnmanagedType.LPArray)] byte[] szSN,
                                                                 [In, MarshalAs(UnmanagedType.LPWStr)] string password,
                                                                 [In, Out, MarshalAs(UnmanagedType.Struct)] ref DratenixDeviceEssConnectionParameters pConnectionParameters);

        /// <summary>
        /// All three strings go as UTF-16. The handle must come from an earlier HSMConnect.
        /// </summary>
        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE HSMBackupVirtualDevice(IntPtr hHSM,
                                                            [In, MarshalAs(UnmanagedType.LPWStr)] string wszHsmInheritPassword,
                                                            [In, MarshalAs(UnmanagedType.LPWStr)] string wszFileName,
                                                            [In, MarshalAs(UnmanagedType.LPWStr)] string wszPassword);

        // No need to expose directly, there is a public method below that takes type bool, which will be converted to uint
        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        static extern RET_CODE HSMRestoreVirtualDevice([In, MarshalAs(UnmanagedType.LPWStr)] string wszFileName,
                                                            [In, MarshalAs(UnmanagedType.LPWStr)] string wszPassword,
                                                            [In, MarshalAs(UnmanagedType.LPWStr)] string wszHsmInheritPassword,
                                                            uint bOverwriteExisting);

        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE GetLastHardwareErrorInfo([In, Out, MarshalAs(UnmanagedType.Struct)] ref DratenixHwErrorInfo errorInfo);

        /// <summary>
        /// Used by OTP_PARAMS.TimeStamp; the FILETIME is passed by value, not by pointer.
        /// </summary>
        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern uint ConvertFileTimeToTimeStamp([MarshalAs(UnmanagedType.Struct)] FILETIME ftOTP);

        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern FILETIME ConvertTimeStampToFileTime(uint tsOTP);

        [DllImport("EnterpriseLib.dll", SetLastError = true)]
        public static extern RET_CODE BlockLauncherAppRun(uint bBlockApp);


        #endregion

        #region Helper methods

        /// <summary>
        /// Maps true to 1 and false to 0 for the uint flag parameters of the imports.
        /// </summary>
        public static uint ToBOOL(bool b)
        {
            return b ? WIN32_TRUE : WIN32_FALSE;
        }

        /// <summary>
        /// Counts UTF-16 code units up to the first zero, but never more than maxCharCount. For
        /// example, "AB\0" with a limit of 10 gives 2, and "ABCD" with a limit of 3 gives 3. A
        /// limit of zero or less returns 0 without reading memory.
        /// </summary>
        public unsafe static int GetStringSizeUni(IntPtr stringPointer, int maxCharCount)
        {
            char* currentChar = (char*)stringPointer;
            int size = 0;

            while (maxCharCount > 0)
            {
                // Returns before the terminator is counted, so the size excludes it.
                if (*currentChar == 0)
                    return size;

                size++;
                currentChar++;
                maxCharCount--;
            }
            return size;
        }

        /// <summary>
        /// The explicit length makes PtrToStringUni read exactly that many characters, so no
        /// terminator is needed within the bound.
        /// </summary>
        public static string GetStringUniSafe(IntPtr stringPointer, int maxCharCount)
        {
            return Marshal.PtrToStringUni(stringPointer, GetStringSizeUni(stringPointer, maxCharCount));
        }

        /// <summary>
        /// Gives the array length when there is no zero character. The empty loop body does all the
        /// work in its condition.
        /// </summary>
        public static int GetUnicodeStringSize(char[] stringValue)
        {
            int i = 0;
            for (i = 0;
                 i < stringValue.Length && stringValue[i] != 0; i++) ;

            return i;
        }

        /// <summary>
        /// Used by ToHsmInfo to cut a fixed byte array at its first zero. 'E','N','T',0,0 gives 3.
        /// </summary>
        public static int GetASCIIStringSize(byte[] stringValue)
        {
            int i = 0;
            for (i = 0;
                 i < stringValue.Length && stringValue[i] != 0; i++) ;

            return i;
        }

        /// <summary>
        /// Public bool overload for the restore import, converting bOverwriteExisting through
        /// ToBOOL.
        /// </summary>
        public static RET_CODE HSMRestoreVirtualDevice(string wszFileName, string wszPassword, string wszHsmInheritPassword, bool bOverwriteExisting)
        {
            return HSMRestoreVirtualDevice(wszFileName, wszPassword, wszHsmInheritPassword, ToBOOL(bOverwriteExisting));
        }


        #endregion


    }
}
