using System;
using System.Runtime.InteropServices;

namespace BelsaFen.PKI
{
    /// <summary>
    /// Описание сертификата (запроса) в БД УЦ; также фильтр поиска.
    /// Passed to and from native code. Layout (sequential, CharSet.Ansi, 312 bytes), mirrored by
    /// the native side as
    ///   struct { int64 UsedFields; int32 ObjectClass; uint32 ObjectPofileID; int32 Status;
    ///            char SubjectKeyID[64]; char SerialNumber[64]; char SubjectEMail[128]; char PSPNumber[32]; }
    /// UsedFields names the fields a filter compares (UsedField bits); SubjectKeyID and
    /// SerialNumber are upper-case hex without separators.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct TCiXObjectRec
    {
        /// <summary>
        /// Статус сертификата.
        /// </summary>
        public enum TCiXCertStatus : Int32
        {
            items_cert_state_valid = 8194,
            items_cert_state_revoked = 8197,
            items_cert_state_expired = 8198,
        }

        UsedField UsedFields;
        public CiXObjClass ObjectClass;
        public CixProfile ObjectPofileID;
        public TCiXCertStatus Status;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string SubjectKeyID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string SerialNumber;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string SubjectEMail;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string PSPNumber;

        /// <summary>
        /// Пустая запись (фильтр без условий).
        /// </summary>
        public static TCiXObjectRec New()
        {
            return New(UsedField.NONE);
        }

        /// <summary>
        /// Пустая запись-фильтр по указанным полям.
        /// </summary>
        public static TCiXObjectRec New(UsedField usedFields)
        {
            return new TCiXObjectRec { UsedFields = usedFields, SubjectKeyID = "", SerialNumber = "", SubjectEMail = "", PSPNumber = "" };
        }
    }

    /// <summary>
    /// Класс объекта БД УЦ. 0 (unset) in a filter matches every class.
    /// </summary>
    public enum CiXObjClass : Int32
    {
        ocCertificates = 1,
    }

    /// <summary>
    /// Тип объекта контекста. The native side reads 0 as the context's certificate.
    /// </summary>
    public enum CiXObjType : Int32
    {
    }

    /// <summary>
    /// Флаги режимов генерации и смены ключей. The native side reads none on generation and writes
    /// 1 from NeedChangeCtxKeys when the keys are due for change.
    /// </summary>
    [Flags]
    public enum CixFlags : UInt32
    {
    }

    /// <summary>
    /// Интервал перечисления записей БД. Callers pass null (all records); it has no fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class TCEnumDBRecsInterval
    {
    }
}
