using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using CryptoSessionOptions = CipherRestClient.DataTypes.CryptoSessionOptions;
using ModelLayer;
using ModelSignProvider;
using SignLib;
using Xunit;
using Provider = CipherSignProvider.CipherSignProvider;

public class CipherSignProviderTests
{
    private static readonly string KeyStore = Path.Combine(AppContext.BaseDirectory, "pki", "operator.p12");
    private static readonly byte[] Extra = { 1, 2, 3 };

    private static PhysicalPerson Person() => new PhysicalPerson
    {
        PhysicalPersonId = 42, FirstName = "Тарас", LastName = "Шевченко",
        DateOfBirth = new DateTime(1814, 3, 9), CitizenshipId = 804, DRFO = "1234567890"
    };

    private static Provider NewProvider(string password = "operator-pwd") =>
        new Provider(new CryptoSessionOptions { CaId = "1" }, KeyStore, password, appMetadata: "CRM");

    [Fact]
    public async Task SignedModelChecksValidWithSignerSerial()
    {
        using Provider provider = NewProvider();
        int finished = 0;
        provider.SigningFinished += () => finished++;

        byte[] sign = await provider.SignModel(Person(), Extra, 42);
        SignVerifyResult result = await provider.CheckSignature(Person(), Extra, sign, 42);

        Assert.Equal(SignVerifyResultCode.Valid, result.ResultCode);
        Assert.Equal(new X509Certificate2(KeyStore, "operator-pwd").GetSerialNumber().Reverse(), result.SignerCertSerial);
        Assert.Equal(1, finished);
    }

    // The per-signer cause comes first; with no signer result the overall cause is given.
    [Theory]
    [InlineData("property", "Підпис не відповідає даним")]
    [InlineData("extra", "Підпис не відповідає даним")]
    [InlineData("truncated", "Невірний формат підпису")]
    public async Task ChangedDataOrSignatureChecksInvalid(string change, string cause)
    {
        using Provider provider = NewProvider();
        byte[] sign = await provider.SignModel(Person(), Extra, 42);
        PhysicalPerson person = Person();
        if (change == "property") person.LastName = "Франко";
        if (change == "truncated") sign = sign.Take(sign.Length / 2).ToArray();

        SignVerifyResult result = await provider.CheckSignature(person, change == "extra" ? new byte[] { 9 } : Extra, sign, 42);

        Assert.Equal(SignVerifyResultCode.Invalid, result.ResultCode);
        Assert.StartsWith(cause, result.FailureCause);
    }

    // The signer's certificate must be issued by the CA of stubs/pki (ca.crt) and valid at the check.
    // Mono 6.8 has no CertificateRequest: the self-signed container is made on .NET 10 only.
    [Theory]
#if NET
    [InlineData("self-signed.p12", "Сертифікат підписувача видано не довіреним ЦС")]
#endif
    [InlineData("expired.p12", "Сертифікат підписувача не чинний на час перевірки")]
    public async Task SignerCertificateNotFromTheCaOrExpiredChecksInvalid(string container, string cause)
    {
        string keyStore = Path.Combine(AppContext.BaseDirectory, "pki", container);
        if (container == "self-signed.p12")
            File.WriteAllBytes(keyStore, SelfSignedContainer("expired-pwd"));
        using Provider provider = new Provider(new CryptoSessionOptions { CaId = "1" }, keyStore, "expired-pwd", appMetadata: "CRM");
        byte[] sign = await provider.SignModel(Person(), Extra, 42);

        SignVerifyResult result = await provider.CheckSignature(Person(), Extra, sign, 42);

        Assert.Equal(SignVerifyResultCode.Invalid, result.ResultCode);
        Assert.StartsWith(cause, result.FailureCause);
    }

    // A container with the operator's name whose certificate signed itself
    private static byte[] SelfSignedContainer(string password)
    {
        using RSA key = RSA.Create(2048);
        var request = new CertificateRequest("CN=Петренко Оксана, E=operator@crm.example", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        using X509Certificate2 certificate = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
        return certificate.Export(X509ContentType.Pkcs12, password);
    }

    [Fact]
    public async Task DamagedSignerCertificateChecksError()
    {
        using Provider provider = NewProvider();
        byte[] sign = await provider.SignModel(Person(), Extra, 42);
        byte[] cert = new X509Certificate2(KeyStore, "operator-pwd").RawData;
        int at = Enumerable.Range(0, sign.Length - cert.Length).First(i => sign.Skip(i).Take(cert.Length).SequenceEqual(cert));
        sign[at + 4] ^= 0x55; // the tag of the certificate's body

        SignVerifyResult result = await provider.CheckSignature(Person(), Extra, sign, 42);

        Assert.Equal(SignVerifyResultCode.Error, result.ResultCode);
        Assert.Null(result.SignerCertSerial);
        Assert.False(string.IsNullOrEmpty(result.FailureCause));
    }

    // A result that is not valid and an exception while signing both throw SignException.
    [Theory]
    [InlineData("wrong-pwd", "Підпис не створено")]
    [InlineData(null, "Помилка при створенні підпису")]
    public async Task FailedSigningThrowsAndRaisesSigningFinished(string? password, string message)
    {
        using Provider provider = NewProvider(password ?? "operator-pwd");
        int finished = 0;
        provider.SigningFinished += () => finished++;

        SignException e = await Assert.ThrowsAsync<SignException>(() => provider.SignModel(password == null ? null : Person(), null, 42));

        Assert.StartsWith(message, e.Message);
        Assert.Equal(1, finished);
    }

    // Only [DataMember] properties and the entity id make the image.
    [Theory]
    [InlineData("none", true)]
    [InlineData("navigatorIndex", true)]
    [InlineData("firstName", false)]
    [InlineData("dateOfBirth", false)]
    [InlineData("entityId", false)]
    public void SignBufferImageFollowsSignedProperties(string change, bool same)
    {
        PhysicalPerson person = Person();
        if (change == "navigatorIndex") person.NavigatorIndex = 7;
        if (change == "firstName") person.FirstName = "Леся";
        if (change == "dateOfBirth") person.DateOfBirth = person.DateOfBirth.AddDays(1);

        byte[] image = SignBuffer.FromSerializableProperties(person, change == "entityId" ? 43 : 42).ToArray();

        Assert.Equal(same, image.SequenceEqual(SignBuffer.FromSerializableProperties(Person(), 42).ToArray()));
    }
}
