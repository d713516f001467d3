// Stand-in for the vendor's REST client of the local crypto agent (CipherCryptoServiceClient),
// with the agent folded in: it works in-process on PKCS#12 key stores, signs with detached CMS
// (signer certificate included) and checks such signatures against the CA it trusts (ca.crt).
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using CipherRestClient.DataTypes;
using Newtonsoft.Json.Linq;

namespace CipherRestClient;

/// <summary>Клієнт агента криптографічних операцій.</summary>
public class CipherCryptoServiceClient : IDisposable
{
    private const string Sha256Oid = "2.16.840.1.101.3.4.2.1";

    /// <summary>Сертифікат ЦС, якому довіряє агент: ca.crt поруч із програмою (копіює проєкт).</summary>
    private static readonly Lazy<X509Certificate2> TrustedCa =
        new Lazy<X509Certificate2>(() => new X509Certificate2(Path.Combine(AppContext.BaseDirectory, "ca.crt")));

    /// <param name="baseAddress">Адреса агента (агент виконується в процесі, тож адреса не потрібна)</param>
    /// <param name="accessToken">Токен доступу до агента (не потрібен тому ж)</param>
    public CipherCryptoServiceClient(string baseAddress, string accessToken = null)
    {
    }

    /// <summary>Стан агента: агент виконується в процесі, тож завжди запущений.</summary>
    public async Task<ServiceStatus> GetServiceStatus() => new ServiceStatus { IsRunning = true };

    /// <summary>Відомості про сертифікат ключа зі сховища (файл PKCS#12).</summary>
    public async Task<CertificateInfo> GetCertificateInfo(string keyStorePath, string password, KeyType keyType) =>
        ToCertificateInfo(OpenKeyStore(ReadKeyStore(keyStorePath), password, keyType));

    /// <summary>Відомості про сертифікат ключа зі сховища (вміст PKCS#12).</summary>
    public async Task<CertificateInfo> GetCertificateInfo(byte[] keyStore, string password, KeyType keyType) =>
        ToCertificateInfo(OpenKeyStore(keyStore, password, keyType));

    /// <summary>Відокремлений підпис CMS даних ключем підпису зі сховища (файл PKCS#12).</summary>
    public async Task<SignResult> SignData(byte[] data, CryptoSessionOptions options, string keyStorePath, string password, string metadata = null)
    {
        byte[] keyStore;
        try
        {
            keyStore = ReadKeyStore(keyStorePath);
        }
        catch (CipherAuthServiceException e)
        {
            return new SignResult { IsValid = false, FailureCause = e.Message };
        }
        return await SignData(data, options, keyStore, password, metadata).ConfigureAwait(false);
    }

    /// <summary>Відокремлений підпис CMS даних ключем підпису зі сховища (вміст PKCS#12).</summary>
    public async Task<SignResult> SignData(byte[] data, CryptoSessionOptions options, byte[] keyStore, string password, string metadata = null)
    {
        X509Certificate2 certificate;
        try
        {
            certificate = OpenKeyStore(keyStore, password, KeyType.Sign);
        }
        catch (CipherAuthServiceException e)
        {
            return new SignResult { IsValid = false, FailureCause = e.Message };
        }

        SignedCms signedCms = new SignedCms(new ContentInfo(data), true);
        CmsSigner signer = new CmsSigner(SubjectIdentifierType.IssuerAndSerialNumber, certificate)
        {
            DigestAlgorithm = new Oid(Sha256Oid),
            IncludeOption = X509IncludeOption.EndCertOnly
        };
        if (metadata != null)
            signer.SignedAttributes.Add(new Pkcs9DocumentDescription(metadata));
        signedCms.ComputeSignature(signer);
        return new SignResult { IsValid = true, Signature = signedCms.Encode() };
    }

    /// <summary>Перевірка відокремленого підпису CMS даних.</summary>
    public async Task<SignVerifyResult> VerifySignature(byte[] data, byte[] signature, CryptoSessionOptions options)
    {
        SignedCms signedCms = new SignedCms(new ContentInfo(data), true);
        try
        {
            signedCms.Decode(signature);
        }
        catch (Exception e) when (e is CryptographicException || e is ArgumentException)
        {
            return new SignVerifyResult
            {
                IsValid = false,
                FailureCause = "Невірний формат підпису: " + e.Message,
                VerifyResults = new SignVerifyResult.VerifyResult[0]
            };
        }

        SignVerifyResult.VerifyResult[] results = signedCms.SignerInfos.Cast<SignerInfo>().Select(signerInfo =>
        {
            string failureCause = null;
            if (signerInfo.Certificate == null)
                failureCause = "Сертифікат підписувача відсутній у підписі";
            else
                try
                {
                    signerInfo.CheckSignature(true);
                }
                catch (CryptographicException e)
                {
                    failureCause = "Підпис не відповідає даним: " + e.Message;
                }
            if (failureCause == null && !IssuedByTrustedCa(signerInfo.Certificate))
                failureCause = "Сертифікат підписувача видано не довіреним ЦС";
            if (failureCause == null && (DateTime.Now < signerInfo.Certificate.NotBefore || DateTime.Now > signerInfo.Certificate.NotAfter))
                failureCause = "Сертифікат підписувача не чинний на час перевірки";
            return new SignVerifyResult.VerifyResult
            {
                FailureCause = failureCause,
                SignerInfo = signerInfo.Certificate == null ? null : ToCertificateInfo(signerInfo.Certificate)
            };
        }).ToArray();

        bool isValid = results.Length > 0 && results.All(r => r.FailureCause == null);
        return new SignVerifyResult
        {
            IsValid = isValid,
            FailureCause = isValid ? null : results.Length == 0 ? "Підписувачів не знайдено" : "Підпис недійсний",
            VerifyResults = results
        };
    }

    /// <summary>
    /// Dispose has nothing to release in this stub: the constructor keeps no address, token or
    /// connection, and every operation runs in this process. The REST client it imitates sends its
    /// calls to the agent at the base address instead.
    /// </summary>
    public void Dispose()
    {
    }

    /// <summary>Ланцюжок сертифіката закінчується сертифікатом ЦС, якому довіряє агент (строк дії тут не перевіряється).</summary>
    private static bool IssuedByTrustedCa(X509Certificate2 certificate)
    {
        using (X509Chain chain = new X509Chain())
        {
            chain.ChainPolicy.ExtraStore.Add(TrustedCa.Value);
            chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            chain.ChainPolicy.VerificationFlags = X509VerificationFlags.AllowUnknownCertificateAuthority | X509VerificationFlags.IgnoreNotTimeValid;
            return chain.Build(certificate)
                && chain.ChainElements[chain.ChainElements.Count - 1].Certificate.RawData.SequenceEqual(TrustedCa.Value.RawData);
        }
    }

    private static byte[] ReadKeyStore(string keyStorePath)
    {
        try
        {
            return File.ReadAllBytes(keyStorePath);
        }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
        {
            throw new CipherAuthServiceException("Не вдалося прочитати сховище ключів: " + e.Message, e);
        }
    }

    /// <summary>Відкрити сховище PKCS#12 і вибрати сертифікат з особистим ключем заданого типу.</summary>
    private static X509Certificate2 OpenKeyStore(byte[] keyStore, string password, KeyType keyType)
    {
        X509Certificate2Collection certificates = new X509Certificate2Collection();
        try
        {
            certificates.Import(keyStore, password, X509KeyStorageFlags.Exportable);
        }
        catch (CryptographicException e)
        {
            throw new CipherAuthServiceException("Не вдалося відкрити сховище ключів (невірний пароль або пошкоджене сховище): " + e.Message, e);
        }

        X509Certificate2 certificate = certificates.Cast<X509Certificate2>()
            .Where(c => c.HasPrivateKey)
            .FirstOrDefault(c => keyType == KeyType.ALL || IsSigningCertificate(c));
        if (certificate == null)
            throw new CipherAuthServiceException($"У сховищі ключів немає ключа типу {keyType}", null);
        return certificate;
    }

    private static bool IsSigningCertificate(X509Certificate2 certificate)
    {
        X509KeyUsageExtension keyUsage = certificate.Extensions.OfType<X509KeyUsageExtension>().FirstOrDefault();
        return keyUsage == null
            || (keyUsage.KeyUsages & (X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.NonRepudiation)) != 0;
    }

    private static CertificateInfo ToCertificateInfo(X509Certificate2 certificate)
    {
        JObject extensions = new JObject();
        X509SubjectKeyIdentifierExtension subjectKeyId =
            certificate.Extensions.OfType<X509SubjectKeyIdentifierExtension>().FirstOrDefault();
        if (subjectKeyId != null)
            extensions["subjectKeyId"] = new JObject { ["value"] = subjectKeyId.SubjectKeyIdentifier.ToUpperInvariant() };
        return new CertificateInfo
        {
            certificateSerialNumber = new CertificateInfoValue<string> { Value = certificate.SerialNumber },
            extensionsCertificateInfo = new CertificateInfoValue<JObject> { Value = extensions }
        };
    }
}
