using System;
using System.Runtime.InteropServices;

using CipherX509.Crypto;

using INT32 = System.Int32;
using UINT32 = System.UInt32;
using INT64 = System.Int64;
using UINT64 = System.UInt64;
using BelsaFen.CixCall;
using System.Security.Principal;
using BelsaFen.PKI;
using System.Diagnostics.CodeAnalysis;

namespace CipherX509
{
    /// <summary>
    /// Opaque handle type: only ever used through pointers handed out by the native toolkit. The
    /// single field gives the struct a nonzero size, and its contents are never read on this side.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
    internal unsafe struct HCPHPKI
    {
        uint unused;
    }
    /// <summary>
    /// Opaque certificate handle. The uint field only fixes the size; do not interpret or construct
    /// its value in managed code.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 8)]
    public unsafe struct HCX509CERT
    {
        uint handle;
    }

    /// <summary>
    /// Тип идентификатора сертификата (используется для поиска).
    /// </summary>
    public enum CertIdType : uint
    {
        /// <summary>
        /// Идентификатор сертификата пользователя.
        /// </summary>
        CPHPKI_SEARCH_BY_CUSTOMID = 0x02,
        /// <summary>
        /// Код ЕДРПОУ.
        /// </summary>
        CPHPKI_SEARCH_BY_EDRPOU = 0x03,
        /// <summary>
        /// Код ДРФО.
        /// </summary>
        CPHPKI_SEARCH_BY_DRFOU = 0x04,
        /// <summary>
        /// Адрес электронной почты.
        /// </summary>
        CPHPKI_SEARCH_BY_EMAIL = 0x05,
        /// <summary>
        /// Идентификатор ключа.
        /// </summary>
        CPHPKI_SEARCH_BY_SUBJECTKEYID = 0x06,
        /// <summary>
        /// Общеизвестное имя личности.
        /// </summary>
        CPHPKI_SEARCH_BY_COMMONNAME = 0x07,
    };

    /// <summary>
    /// Указывает причину отзыва сертификата (CRLReason из RFC 5280).
    /// Другие значения, которые указаны в RFC 5280, но отсутствуют в этом
    /// перечислении, интерпретируются как "не указано". CPHPKI_REVOKED_STATUS_UNSPECIFIED.
    /// Если код неизвестен, то вместо значения будет использован код
    /// CPHPKI_REVOKED_STATUS_UNSPECIFIED.
    /// </summary>
    public enum RevokeStatus : uint
    {
        /// <summary>
        /// Codes 7 and 8 are not defined here, so the numbering jumps from 6 to 9. Per the summary
        /// above, undefined codes are read as this value.
        /// </summary>
        CPHPKI_REVOKED_STATUS_UNSPECIFIED = 0, ///< Причина не указана.
        CPHPKI_REVOKED_STATUS_KEYCOMPROMISE = 1, ///< Ключ открытый/закрытый ключ пользователя скомпрометирован.
        CPHPKI_REVOKED_STATUS_CACOMPROMISE = 2, ///< Ключ открытый/закрытый ключ ЦС скомпрометирован.
        CPHPKI_REVOKED_STATUS_AFFILIATIONCHANGED = 3, ///< Изменилась принадлежность пользователя к организации.
        CPHPKI_REVOKED_STATUS_SUPERSEDED = 4, ///< На сертификат издан новый.
        CPHPKI_REVOKED_STATUS_CESSATIONOFOPERATION = 5, ///< Работа с сертификатом прекращена.
        CPHPKI_REVOKED_STATUS_CERTIFICATEHOLD = 6, ///< Сертификат временно приостановлен.
        /// <summary>
        /// Value 9 follows the gap at 7 and 8, so this enum cannot be treated as a contiguous
        /// range.
        /// </summary>
        CPHPKI_REVOKED_STATUS_PRIVILEGEWITHDRAWN = 9, ///< Privilege withdrawn
    }

    /// <summary>
    /// Использование подключения по протоколу LDAP для запросов через CX509PROXY об
    /// информации из сертификатов: OCSP- и TSA-сервисов, чтения списков отзыва.
    /// </summary>
    internal enum ProxyConfigurationFlags : uint
    {
        /// <summary>
        /// Использовать подключение к LDAP-сервису.
        /// </summary>
        CCX509_PROXY_USE_LDAP = 0x01,
        /// <summary>
        /// Использовать подключение к OCSP-сервису.
        /// </summary>
        CCX509_PROXY_USE_OCSP = 0x02,
        /// <summary>
        /// Использовать подключение к TSA-сервису.
        /// </summary>
        CCX509_PROXY_USE_TSA = 0x04,
    }

    /// <summary>
    /// Native callback signature for relaying proxy requests, so parameter order and widths must
    /// match the native side. The request is passed as a pointer plus a 32-bit length. The reply
    /// and reply_length are passed as raw pointers for the callee to fill.
    /// </summary>
    public delegate NLSTATUS PROXY_REQUEST_DISPATCHER(nint context, nint request, UINT32 request_length, nint reply, nint reply_length);
}
