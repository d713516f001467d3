using System;
using System.Runtime.InteropServices;

using BelsaFen.CixCall;
using BelsaFen.PKI;

namespace BelsaFen.PKI
{
    /// <summary>
    /// Opaque native handle. The int field only gives the struct a size and is never used as data.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
    internal struct HCiX
    {
        int unused;
    };
    /// <summary>
    /// Opaque native handle for a template. As with the other handles, the field is a placeholder
    /// for size only.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
    internal struct HP12Template
    {
        int unused;
    };
    /// <summary>
    /// Список полей, используемых для фильтра.
    /// </summary>
    [Flags]
    public enum UsedField : long
    {
        /// <summary>
        /// Используется фильтр по умолчанию.
        /// </summary>
        NONE = 0,
        /// <summary>
        /// Общее имя субъекта (CN).
        /// </summary>
        OF_SUBJECT_COMMON_NAME = 0x00000000001,
        /// <summary>
        /// Название организации субъекта (O).
        /// </summary>
        OF_SUBJECT_ORGANIZATION_NAME = 0x00000000002,
        /// <summary>
        /// Название подразделения организации субъекта (OU).
        /// </summary>
        OF_SUBJECT_ORGANIZATIONAL_UNIT_NAME = 0x00000000004,
        /// <summary>
        /// Идентификатор субъекта (UID).
        /// </summary>
        OF_SUBJECT_UID = 0x00000000008,
        /// <summary>
        /// Общее имя издателя (CN).
        /// </summary>
        OF_ISSUER_COMMON_NAME = 0x00000000010,
        /// <summary>
        /// Название организации издателя (O).
        /// </summary>
        OF_ISSUER_ORGANIZATION_NAME = 0x00000000020,
        /// <summary>
        /// Название подразделения организации издателя (OU).
        /// </summary>
        OF_ISSUER_ORGANIZATIONAL_UNIT_NAME = 0x00000000040,
        /// <summary>
        /// Серийный номер издателя.
        /// </summary>
        OF_ISSUER_SERIAL_NUMBER = 0x00000000080,
        /// <summary>
        /// E-mail субъекта.
        /// </summary>
        OF_SUBJECT_EMAIL = 0x00000000100,
        /// <summary>
        /// E-mail издателя.
        /// </summary>
        OF_ISSUER_EMAIL = 0x00000000200,
        /// <summary>
        /// Серийный номер сертификата.
        /// </summary>
        OF_SERIAL_NUMBER = 0x00000000400,
        /// <summary>
        /// Идентификатор издателя (UID).
        /// </summary>
        OF_ISSUER_UID = 0x00000000800,
        /// <summary>
        /// Идентификатор открытого ключа субъекта.
        /// </summary>
        OF_SUBJECT_KEY_ID = 0x00000001000,
        /// <summary>
        /// Идентификатор открытого ключа издателя.
        /// </summary>
        OF_ISSUER_KEY_ID = 0x00000002000,
        /// <summary>
        /// Дата начала действия.
        /// </summary>
        OF_NOT_BEFORE_DATE = 0x00000004000,
        /// <summary>
        /// Дата окончания действия.
        /// </summary>
        OF_NOT_AFTER_DATE = 0x00000008000,
        /// <summary>
        /// Дата отзыва.
        /// </summary>
        OF_REVOCATION_DATE = 0x00000010000,
        /// <summary>
        /// Дата регистрации.
        /// </summary>
        OF_REGISTRAION_DATE = 0x00000020000,
        /// <summary>
        /// Текущий статус (объекта репозиторию).
        /// </summary>
        OF_STATUS = 0x00000040000,
        /// <summary>
        /// Причина отзыва.
        /// </summary>
        OF_REVOKE_REASON = 0x00000080000,
        /// <summary>
        /// Флаги (действительный (не действительный) сертификат, является ли самоподписанным).
        /// </summary>
        OF_FLAGS = 0x00000100000,
        /// <summary>
        /// Навигационный идентификатор алгоритма открытого ключа субъекта.
        /// </summary>
        OF_ALGORITHM_ID = 0x00000200000,
        /// <summary>
        /// Идентификатор субъекта (LOGIN).
        /// </summary>
        OF_EXTERNAL_USER_ID = 0x00000400000,
        /// <summary>
        /// Код ЕДРПОУ.
        /// </summary>
        OF_EDRPOU_CODE = 0x00000800000,
        /// <summary>
        /// Идентификатор типа сертификата.
        /// </summary>
        OF_OBJECT_PRIOFILEID = 0x00001000000,
        /// <summary>
        /// Код ДРФО.
        /// </summary>
        OF_DRFOU_CODE = 0x00002000000,
        /// <summary>
        /// Данные сертификата.
        /// </summary>
        OF_BLOBDATA = 0x00004000000,
        /// <summary>
        /// Паспортные данные субъекта.
        /// </summary>
        OF_PSPNUMBER = 0x00008000000,
        /// <summary>
        /// Серийный номер токена.
        /// </summary>
        OF_TOKENSERIAL = 0x00010000000,
        /// <summary>
        /// Пароль для защиты внутреннего носителя закрытого ключа.
        /// </summary>
        OF_LOCK_PASSWORD = 0x00020000000,
        /// <summary>
        /// Идентификатор карточки доступа.
        /// </summary>
        OF_CARD_ID = 0x00040000000,
        /// <summary>
        /// Должность субъекта.
        /// </summary>
        OF_TITLE = 0x00080000000,
        /// <summary>
        /// Регистрационный номер ДК.
        /// </summary>
        OF_UNZR = 0x00100000000,
        /// <summary>
        /// Номер телефона.
        /// </summary>
        OF_TELEPHONE_NUMBER = 0x00200000000,
    };

    /// <summary>
    /// Режим перечисления токенов
    /// </summary>
    public enum TokenEnumMode : Byte
    {
        /// <summary>
        /// Перечисляются все доступные токены
        /// </summary>
        All = 35,
        /// <summary>
        /// На токене есть серверные или архивные ключи.
        /// </summary>
        ActiveOnly = 1 << 6,
    }

    /// <summary>
    /// Values are implicit and sequential from 0 (COMMON_NAME = 0, CHALLENGE_PASSWORD = 23). The
    /// native side matches on these numbers, so insert or reorder members only at the end. MSZ
    /// marks fields that take several strings.
    /// </summary>
    public enum ReqParam : Int32
    {
        COMMON_NAME,	/* WASTR(MSZ) */
        COUNTRY_NAME,	/* WASTR */
        DIGITAL_STAMP,	/* WASTR */
        DRFOU,			/* WASTR */
        EDRPOU,		/* WASTR */
        EXTERNAL_USER_ID,	/* WASTR */
        GIVEN_NAME,	/* WASTR(MSZ) */
        LOCALITY_NAME,	/* WASTR */
        MAIL,			/* WASTR */
        ORGANIZATION_NAME,	/* WASTR */
        ORGANIZATIONAL_UNIT_NAME,	/* WASTR(MSZ) */
        PASSPORT,		/* WASTR */
        POSTAL_CODE,	/* WASTR */
        STATE_OR_PROVINCE_NAME,	/* WASTR */
        STREET_ADDRESS,			/* WASTR */
        SURNAME,		/* WASTR */
        TITLE,			/* WASTR */
        /// <summary>
        /// Each pair is an OID, a newline, then the value, and pairs are separated by NUL
        /// characters. Example: "oid1\nvalue1\0oid2\nvalue2\0".
        /// </summary>
        CUSTOM_EXT,		/* WASTR (MSZ) oid1\n value1\0oid2\n value2\0 */
        HIDDEN,		/* WASTR */
        CARD_ID,		/* WASTR */
        ENFORSED,		/* WASTR */
        UNZR,			/* WASTR */
        TELEPHONE_NUMBER,	/* WASTR (MSZ) */
        CHALLENGE_PASSWORD,	/* WASTR */
    };

    /// <summary>
    /// Values are distinct bits (1, 2, 4), so modes can be combined with OR.
    /// </summary>
    public enum ConfirmMode : Int32
    {
        CiX_SIGN_REQUEST = 1,
        CiX_ISSUE_START_CERT = 2,
        CiX_CONFIRM_REVOKE_REQUEST = 4,
    };

    /// <summary>
    /// Тип профиля
    /// </summary>
    public enum CixProfile : UInt32
    {
        /// <summary>
        /// Codes are sparse, for example 0x14 and 0x15, then 0x6E to 0x71. These are fixed
        /// identifiers, not an index or a range.
        /// </summary>
        CiX_PF_ROOTCA = 0x00000001,
        CiX_PF_USER = 0x00000003,
        CiX_PF_ORGANIZATION =  0x00000004,
        CiX_PF_INETUSER = 0x00000005,
        CiX_PF_BANKAPP = 0x00000006,
        CiX_PF_TSP = 0x00000014,
        CiX_PF_OCSP = 0x00000015,
        CiX_PF_RADM = 0x0000006E,
        CiX_PF_OPR = 0x0000006F,
        CiX_PF_OPER_CC = 0x00000070,
        CiX_PF_RRADM = 0x00000071,
    };

    public enum ObjArchType : UInt32
    {
        /// <summary>
        /// OAT_ANY (3) is OAT_ACTIVE | OAT_ARCHIVE (1 | 2).
        /// </summary>
        OAT_ACTIVE  = 0x00000001,
        OAT_ARCHIVE = 0x00000002,
        OAT_ANY = 0x00000003,
    };

    public enum CixRevokeReason : UInt32
    {
        /// <summary>
        /// Unlike RevokeStatus, this set defines 8 (REMOVEFROMCRL), so converting between the two
        /// enums by casting can yield an undefined RevokeStatus member.
        /// </summary>
        CiX_REVOKED_STATUS_UNSPECIFIED = 0,
        CiX_REVOKED_STATUS_KEYCOMPROMISE = 1,
        CiX_REVOKED_STATUS_CACOMPROMISE = 2,
        CiX_REVOKED_STATUS_AFFILIATIONCHANGED = 3,
        CiX_REVOKED_STATUS_SUPERSEDED = 4,
        CiX_REVOKED_STATUS_CESSATIONOFOPERATION = 5,
        CiX_REVOKED_STATUS_CERTIFICATEHOLD = 6,
        CiX_REVOKED_STATUS_REMOVEFROMCRL = 8,
        CiX_REVOKED_STATUS_PRIVILEGE_WITHDRAWN = 9,
    };

    public enum LockUnlockMode : UInt32
    {
        CiX_LOCK_CERT = 0x00000001, /** сделать все операторские серты неактивными */
        CiX_UNLOCK_CERT = 0x00000002, /** сделать все операторские серты активными */
    };

    /// <summary>
    /// Zero means success. The nonzero values are warnings rather than failures.
    /// </summary>
    public enum CixWarnCode : Int32
    {
        CiX_SUCCESS = 0,
        CiX_WARN_KEYS_IS_START = 1,
        CiX_WARN_KEYS_SOON_EXPIRED = 2,
        CiX_WARN_OP_SKIPPED = 3,
        CiX_WARN_NEWCERT_ABSENT = 4,
    };
}
