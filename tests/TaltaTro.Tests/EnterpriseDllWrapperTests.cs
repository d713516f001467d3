/*
 * Exercises the EnterpriseDllWrapper native entry points for HSMs and devices, asserting the
 * RET_CODE of every call. One HSM handle, Root, is connected and logged in once for the whole
 * class. It serves as the authority for initialising, repairing and OTP calculation. Lists and
 * buffers returned by the native side are copied into managed values, then released with
 * FreeMemory or Marshal.FreeHGlobal.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;
using static TaltaTro.EnterpriseDllWrapper;
using static TaltaTro.RET_CODE;

namespace TaltaTro.Tests
{
    /// <summary>
    /// EnterpriseDllWrapper on the EnterpriseLib stand-in, whose state starts with the HSMs HSM0000000000001 (root)
    /// and HSM0000000000002 and the devices DX0001..DX0004; each test changes only its own HSM or device.
    /// </summary>
    public class EnterpriseDllWrapperTests
    {
        /// <summary>
        /// Static field initializers run before the static constructor body, so Root is connected
        /// by the time the login below uses it.
        /// </summary>
        static readonly IntPtr Root = Connect("HSM0000000000001");

        /// <summary>
        /// If this login fails, the type initializer throws and every test in the class fails.
        /// </summary>
        static EnterpriseDllWrapperTests() => Assert.Equal(ENTLIB_ERROR_NONE, HSMLogin(Root, "hsm-pass-1"));

        /// <summary>
        /// Produces the ASCII serial with a trailing NUL for calls that take a NUL-terminated
        /// serial. Connect instead passes the bytes with an explicit length.
        /// </summary>
        static byte[] Sz(string sn) => Encoding.ASCII.GetBytes(sn + "\0");

        static IntPtr Connect(string sn)
        {
            var b = Encoding.ASCII.GetBytes(sn);
            // The length is cast to byte, and the 16-byte serials used here fit.
            Assert.Equal(ENTLIB_ERROR_NONE, HSMConnect(out var h, b, (byte)b.Length));
            return h;
        }

        static unsafe string[] Devices()
        {
            // The returned pointer is read as an array of count DEVICE_SN entries, and it is freed
            // only after every serial is copied out.
            Assert.Equal(ENTLIB_ERROR_NONE, ListDevices(out var list, out var count));
            var sns = new string[count];
            for (var i = 0; i < count; i++)
                sns[i] = Encoding.ASCII.GetString(((DEVICE_SN*)list)[i].ToDeviceSerialNumber().serialNumber);
            FreeMemory(list);
            return sns;
        }

        static unsafe byte AdminAttemptsLeft(string sn)
        {
            Assert.Equal(ENTLIB_ERROR_NONE, GetRestAttempts(Sz(sn), out var a));
            return *(byte*)&a; // nAdminRestNoA, a private field
        }

        static (DratenixDeviceInfo, DratenixDevicePolicy, string) DeviceInfo(string sn)
        {
            DratenixDeviceInfo info = default;
            DratenixDevicePolicy policy = default;
            // The buffer allows two bytes per UTF-16 character. GetStringUniSafe reads at most
            // DeviceLabelLength characters before the buffer is freed.
            var label = Marshal.AllocHGlobal(DeviceLabelLength * 2);
            Assert.Equal(ENTLIB_ERROR_NONE, GetDeviceInfo(Sz(sn), ref info, ref policy, label));
            var text = GetStringUniSafe(label, DeviceLabelLength);
            Marshal.FreeHGlobal(label);
            return (info, policy, text);
        }

        [Fact]
        public void EnumeratesHsmsAndReadsTheirInfo()
        {
            Assert.Equal(ENTLIB_ERROR_NONE, HSMEnumerate(out var list, out var count));
            var size = Marshal.SizeOf<HSM_INFO>();
            // Walks the native array at a stride of Marshal.SizeOf<HSM_INFO>, converting each
            // entry before the list is freed.
            var hsms = Enumerable.Range(0, (int)count).Select(i => Marshal.PtrToStructure<HSM_INFO>(list + i * size).ToHsmInfo()).ToList();
            FreeMemory(list);
            Assert.Equal(new[] { "HSM0000000000001", "HSM0000000000002" }, hsms.Select(h => Encoding.ASCII.GetString(h.serialNumber.sn)));
            // The root HSM is expected first in enumeration order.
            var root = hsms[0];
            Assert.Equal(("Кореневий HSM", "Dratenix Enterprise"), (root.label, root.enterpriseName));
            Assert.Equal(HSMPermission.InitDevices | HSMPermission.RepairAdmin | HSMPermission.CalculateOTP
                         | HSMPermission.ExportKeys | HSMPermission.RootDevice, root.permissionFlag);
            var info = new HSM_INFO();
            // HSMGetInfo through the Root handle must report the same label as the enumeration.
            Assert.Equal(ENTLIB_ERROR_NONE, HSMGetInfo(Root, ref info));
            Assert.Equal(root.label, info.ToHsmInfo().label);
        }

        [Fact]
        public void ConnectsLogsInChangesPasswordAndLogsOut()
        {
            var h = Connect("HSM0000000000002");
            // A wrong password uses up one admin attempt, taking the count from 5 to 4; a correct
            // login restores it to 5.
            Assert.Equal(ENTLIB_ERROR_INVALID_PASSWORD, HSMLogin(h, "wrong"));
            Assert.Equal(4, AdminAttemptsLeft("HSM0000000000002"));
            Assert.Equal(ENTLIB_ERROR_NONE, HSMLogin(h, "hsm-pass-2"));
            Assert.Equal(5, AdminAttemptsLeft("HSM0000000000002"));
            Assert.Equal(ENTLIB_ERROR_ALREADY_LOGGED_IN, HSMLogin(h, "hsm-pass-2"));
            // A too-short new password is refused with INVALID_PARAM, and the old password still
            // works on the next line.
            Assert.Equal(ENTLIB_ERROR_INVALID_PARAM, HSMChangePassword(h, "hsm-pass-2", "short"));
            Assert.Equal(ENTLIB_ERROR_NONE, HSMChangePassword(h, "hsm-pass-2", "new-pass-2"));
            Assert.Equal(ENTLIB_ERROR_NONE, HSMLogout(h));
            // After logout a second logout reports not logged in, and from then on only the new
            // password is accepted.
            Assert.Equal(ENTLIB_ERROR_HSM_NOT_LOGGED_IN, HSMLogout(h));
            Assert.Equal(ENTLIB_ERROR_INVALID_PASSWORD, HSMLogin(h, "hsm-pass-2"));
            Assert.Equal(ENTLIB_ERROR_NONE, HSMLogin(h, "new-pass-2"));
            Assert.Equal(ENTLIB_ERROR_NONE, HSMDisconnect(h));
            // A disconnected handle is rejected outright.
            Assert.Equal(ENTLIB_ERROR_INVALID_HANDLE, HSMLogin(h, "new-pass-2"));
        }

        [Fact]
        public void ListsDevicesAndReadsADevicesInfoAndPolicy()
        {
            Assert.Contains("DX0001", Devices());
            var (info, policy, label) = DeviceInfo("DX0001");
            Assert.Equal("Токен 1", label);
            Assert.Equal((DratenixDeviceFlags.Initialized | DratenixDeviceFlags.Enterprise, OTP_TYPE.Admin, "Dratenix Enterprise"),
                         (info.dwFlags, info.eOtpType, info.szEnterprise));
            Assert.Equal((PolicyFlags.UserCanLogin | PolicyFlags.EnableClearDevice, PolicyROMask.AdminMaxNoA, (byte)5, (byte)6),
                         (policy.dwFlags, policy.dwROMask, policy.nAdminMaxNoA, policy.nMinPassLen));
            // The version is written into a 32-character buffer, and trailing NULs are trimmed
            // before comparing.
            var version = new char[32];
            Assert.Equal(ENTLIB_ERROR_NONE, PrintSoftwareVersion(version, info.qwSWVer));
            Assert.Equal("2.1.0.5", new string(version).TrimEnd('\0'));
            // An unknown serial is reported as not found; here the label pointer is IntPtr.Zero.
            Assert.Equal(ENTLIB_ERROR_DEVICE_NOT_FOUND, GetDeviceInfo(Sz("DX9999"), ref info, ref policy, IntPtr.Zero));
        }

        [Fact]
        public void InitialisesRepairsAndReconfiguresADevice()
        {
            var sn = Sz("DX0002");
            var config = new DratenixDeviceExtentedConfig();
            // DX0002 starts uninitialised, so its extended configuration cannot be read yet.
            Assert.Equal(ENTLIB_ERROR_DEVICE_NOT_INITIALIZED, GetExDeviceConfig(sn, ref config));
            var otp = new OTP_PARAMS { idUserDev = 2 };
            var init = new EX_INIT_CONFIG("brainpoolP256r1");
            Assert.Equal(ENTLIB_ERROR_NONE, InitializeDeviceEx2(Root, sn, ref otp, "admin-2", "", OTP_TYPE.User, DEV_INIT_FLAG.SetDefCDWriteKey, ref init));
            // Initialisation stamps the OTP parameters with a time within a minute of now.
            Assert.InRange(otp.TimeStamp, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow.AddMinutes(1));
            Assert.Equal(ENTLIB_ERROR_NONE, GetExDeviceConfig(sn, ref config));
            Assert.Equal("brainpoolP256r1", config.szECDomainParamsName);

            // Repair sets a new admin password, so the old one fails afterwards. The OTP
            // parameters then hold user id 2 and counter 1.
            Assert.Equal(ENTLIB_ERROR_NONE, RepairDevice(Root, sn, ref otp, "admin-22"));
            Assert.Equal((2, (ushort)1), (otp.idUserDev, otp.nOTP));
            Assert.Equal(ENTLIB_ERROR_INVALID_PASSWORD, TestAdminPass(sn, "admin-2"));

            var (_, policy, _) = DeviceInfo("DX0002");
            // The label lock is written back together with the new label and OTP type.
            policy.dwFlags |= PolicyFlags.DeviceLabelLocked;
            Assert.Equal(ENTLIB_ERROR_NONE, ChangeDeviceConfig(sn, "admin-22", ref policy, "Новий", OTP_TYPE.Admin, 0));
            var (info, changed, label) = DeviceInfo("DX0002");
            Assert.Equal((policy.dwFlags, OTP_TYPE.Admin, "Новий"), (changed.dwFlags, info.eOtpType, label));
            // With the label locked, a later label change is refused.
            Assert.Equal(ENTLIB_ERROR_OPERATION_NOT_ALLOWED, ChangeDeviceConfig(sn, "admin-22", IntPtr.Zero, "Інший", OTP_TYPE.otpDontChange, 0));
            policy.nAdminMaxNoA = 9; // read-only by dwROMask
            Assert.Equal(ENTLIB_ERROR_OPERATION_NOT_ALLOWED, ChangeDeviceConfig(sn, "admin-22", ref policy, null, OTP_TYPE.otpDontChange, 0));
        }

        [Fact]
        public void ParsesAnOtpRequestAndCalculatesTheOtp()
        {
            // A short request is rejected as malformed. The full form splits into tsOTP, read as
            // hexadecimal, then idUserDev and nOTP, so 65000000-00000001-0003 gives 0x65000000, 1
            // and 3.
            Assert.Equal(ENTLIB_ERROR_INVALID_PARAM, ParseOTPRequest("65000000-1", out var p));
            Assert.Equal(ENTLIB_ERROR_NONE, ParseOTPRequest("65000000-00000001-0003", out p));
            Assert.Equal((0x65000000u, 1, (ushort)3), (p.tsOTP, p.idUserDev, p.nOTP));
            var buffer = Marshal.AllocHGlobal(16);
            // TRUE asks for the OTP as two groups of four digits joined by a hyphen, and FALSE
            // gives the same eight digits without it. Both fit the 16-byte buffer with their NUL.
            Assert.Equal(ENTLIB_ERROR_NONE, CalculateOTP(Root, Sz("DX0001"), "65000000-00000001-0003", ref p, buffer, ToBOOL(true)));
            var delimited = Marshal.PtrToStringAnsi(buffer);
            Assert.Equal(ENTLIB_ERROR_NONE, CalculateOTP(Root, Sz("DX0001"), "65000000-00000001-0003", ref p, buffer, ToBOOL(false)));
            Assert.Matches("^[0-9]{4}-[0-9]{4}$", delimited);
            Assert.Equal(delimited.Replace("-", ""), Marshal.PtrToStringAnsi(buffer));
            // DX0003's OTP type is not supported for calculation.
            Assert.Equal(ENTLIB_ERROR_OTP_TYPE_NOT_SUPPORTED, CalculateOTP(Root, Sz("DX0003"), "65000000-00000003-0003", ref p, buffer, 0));
            Marshal.FreeHGlobal(buffer);
        }

        [Fact]
        public void EjectsADevice()
        {
            Assert.Contains("DX0004", Devices());
            // An ejected device drops out of the list, and a second eject finds nothing.
            Assert.Equal(ENTLIB_ERROR_NONE, SafeEjectDevice(Sz("DX0004")));
            Assert.DoesNotContain("DX0004", Devices());
            Assert.Equal(ENTLIB_ERROR_DEVICE_NOT_FOUND, SafeEjectDevice(Sz("DX0004")));
        }
    }
}
