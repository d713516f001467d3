// Stand-in for the data types of the vendor's REST client of the local crypto agent
// (namespace CipherRestClient.DataTypes): only the members the callers use.
using System;
using Newtonsoft.Json.Linq;

namespace CipherRestClient.DataTypes;

/// <summary>Параметри сесії криптографічних операцій.</summary>
public class CryptoSessionOptions
{
    /// <summary>Ідентифікатор ЦСК.</summary>
    public string CaId { get; set; }
}

/// <summary>Тип ключа сховища.</summary>
public enum KeyType
{
    /// <summary>Будь-який ключ сховища.</summary>
    ALL,
    /// <summary>Ключ підпису.</summary>
    Sign
}

/// <summary>Значення поля відомостей про сертифікат.</summary>
public class CertificateInfoValue<T>
{
    public T Value { get; set; }
}

/// <summary>Відомості про сертифікат (імена полів як у JSON агента).</summary>
public class CertificateInfo
{
    /// <summary>Серійний номер сертифіката (hex).</summary>
    public CertificateInfoValue<string> certificateSerialNumber { get; set; }

    /// <summary>Розширення сертифіката: {"subjectKeyId": {"value": "hex"}}.</summary>
    public CertificateInfoValue<JObject> extensionsCertificateInfo { get; set; }
}

/// <summary>Стан агента.</summary>
public class ServiceStatus
{
    public bool IsRunning { get; set; }
}

/// <summary>Результат підпису.</summary>
public class SignResult
{
    public bool IsValid { get; set; }

    /// <summary>Відокремлений підпис CMS.</summary>
    public byte[] Signature { get; set; }

    public string FailureCause { get; set; }

    public override string ToString() => IsValid ? "Підпис створено" : "Підпис не створено: " + FailureCause;
}

/// <summary>Результат перевірки підпису.</summary>
public class SignVerifyResult
{
    public bool IsValid { get; set; }

    public string FailureCause { get; set; }

    public VerifyResult[] VerifyResults { get; set; }

    /// <summary>Результат перевірки одного підписувача.</summary>
    public class VerifyResult
    {
        public string FailureCause { get; set; }

        public CertificateInfo SignerInfo { get; set; }
    }
}

/// <summary>Стан віртуального токена.</summary>
public enum TripleStatusEnum
{
    None,
    Active,
    Blocked
}

/// <summary>Відомості про віртуальний токен.</summary>
public class VirtualTokenData
{
    public string Uri { get; set; }

    public string Title { get; set; }

    public TripleStatusEnum Status { get; set; }

    public DateTime CreatedDateTime { get; set; }

    public DateTime StatusChangeDateTime { get; set; }
}
