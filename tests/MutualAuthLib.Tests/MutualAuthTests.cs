/*
 * Runs the mutual-authentication handshake between an AuthClient and a server subclass whose
 * operator lookup is an in-memory table. Every exchange follows the same order: client Step1, then
 * server Step1, then client Step2, then server Step2, with each output fed to the next call. A
 * successful run is judged by recomputing the expected digest from the server's own salt and
 * challenge, and a failing run by the exact AuthException subtype thrown. Revocation runs against
 * a temporary copy of the CA database, and the encryptor tests cover key derivation, round trips
 * and rejection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;
using MutualAuthLib;
using Xunit;

/// <summary>Server side as the service runs it: CheckOperator looks the operator up by the certificate's e-mail and passport.</summary>
class TestAuthServer : AuthServer
{
    /// <summary>
    /// Maps e-mail to passport. The revoked and expired addresses are present, so for those
    /// operators this lookup passes whenever the passport matches.
    /// </summary>
    public static readonly Dictionary<string, string> Operators = new()
    {
        ["operator@crm.example"] = "AB123456", ["revoked@crm.example"] = "AB111111", ["expired@crm.example"] = "AB222222"
    };
    /// <summary>
    /// Both values are fresh for each server instance: 16 bytes of salt and 32 of challenge. They
    /// are returned on every successful lookup and read back by the tests to rebuild the digest.
    /// </summary>
    public readonly byte[] Salt = RandomNumberGenerator.GetBytes(16), Challenge = RandomNumberGenerator.GetBytes(32);
    public string CheckedSerial;

    public TestAuthServer(InitializationParams p) : base(p) { }

    /// <summary>
    /// An unknown e-mail or a passport mismatch yields (false, null, null), and the serial is
    /// recorded either way.
    /// </summary>
    protected override Task<(bool, byte[], byte[])> CheckOperator(string Email, string Passport, string CertSN)
    {
        CheckedSerial = CertSN;
        return Task.FromResult(Operators.TryGetValue(Email, out var passport) && passport == Passport
            ? (true, Salt, Challenge) : (false, (byte[])null, (byte[])null));
    }
}

public class MutualAuthTests
{
    const string ServiceEmail = "crm-service@crm.example";
    static readonly string Pki = Path.Combine(AppContext.BaseDirectory, "pki");

    /// <summary>
    /// Builds parameters for a container under pki. For example, Params("operator", "operator-pwd")
    /// opens pki/operator.p12 with no time correction, a one-minute step timeout and pki/ca.db.
    /// </summary>
    internal static InitializationParams Params(string container, string password, TimeSpan clockBehind = default, TimeSpan? oneStepTimeout = null, string caDb = null) => new()
    {
        PKICtx = Path.Combine(Pki, container + ".p12"),
        PKICtxPassword = password,
        TimeCorrection = clockBehind,
        OneStepTimeout = oneStepTimeout ?? TimeSpan.FromMinutes(1),
        CAParams = new CAConnectionParams { CertDBPath = caDb ?? Path.Combine(Pki, "ca.db"), CertDBServer = "127.0.0.1:3050", DBLogin = "crm", DBPassword = "crm", CaId = "1" }
    };

    /// <summary>
    /// Rebuilds the expected digest. The HMAC-SHA1 key is SHA-1 of the password's UTF-16LE bytes
    /// followed by the server salt, and the message is the bytes 1, 1, then the challenge, then the
    /// client salt.
    /// </summary>
    static byte[] Digest(string password, byte[] salt, byte[] challenge, byte[] clientSalt)
    {
        using var hmac = new HMACSHA1(SHA1.HashData(Encoding.Unicode.GetBytes(password).Concat(salt).ToArray()));
        return hmac.ComputeHash(new byte[] { 1, 1 }.Concat(challenge).Concat(clientSalt).ToArray());
    }

    /// <summary>
    /// A wrong operator password does not stop the handshake: server Step2 still hands out the
    /// client salt and digest, and only the recomputed digest differs.
    /// </summary>
    [Theory]
    [InlineData("operator-pwd", true)]
    [InlineData("wrong-pwd", false)]
    public async Task ClientAndServerAuthenticateEachOther_DigestBindsOperatorPassword(string operatorPassword, bool digestMatches)
    {
        using var server = new TestAuthServer(Params("service", "service-pwd"));
        using var client = new AuthClient(Params("operator", "operator-pwd"), ServiceEmail);

        byte[] serverStep1 = await server.Step1(await client.Step1());
        server.Step2(await client.Step2(serverStep1, operatorPassword), out byte[] clientSalt, out byte[] authDigest);

        Assert.Equal("1002", server.CheckedSerial);   // the operator certificate's serial in ca.db
        Assert.Equal(digestMatches, Digest("operator-pwd", server.Salt, server.Challenge, clientSalt).SequenceEqual(authDigest));
    }

    public static TheoryData<string, Type> Failures => new()
    {
        { "wrong container password", typeof(AuthException) },
        { "wrong server container password", typeof(AuthException) },
        { "revoked", typeof(ClientCertRevokedException) },
        { "expired", typeof(ClientCertExpiredException) },
        { "not an operator", typeof(ClientCertInvalidException) },
        { "server e-mail", typeof(ServerCertInvalidException) },
        { "client clock behind", typeof(TimeDisparityException) },
        { "server clock ahead", typeof(TimeDisparityException) },
        { "step 2 from the future", typeof(TimeDisparityException) },
        { "step 2 altered", typeof(AuthException) },
    };

    [Theory]
    [MemberData(nameof(Failures))]
    public async Task AuthenticationFails(string scenario, Type expected)
    {
        // Scenario names are compared as exact strings, and any name not listed here gets the
        // valid operator container.
        var client = scenario switch
        {
            "wrong container password" => Params("operator", "bad"),
            "revoked" => Params("revoked", "revoked-pwd"),
            "expired" => Params("expired", "expired-pwd"),
            "not an operator" => Params("supervisor", "supervisor-pwd"),
            "client clock behind" => Params("operator", "operator-pwd", TimeSpan.FromHours(1)),
            _ => Params("operator", "operator-pwd"),
        };
        var server = scenario switch
        {
            "wrong server container password" => Params("service", "bad"),
            "server clock ahead" => Params("service", "service-pwd", TimeSpan.FromHours(-1), TimeSpan.FromHours(2)),
            _ => Params("service", "service-pwd"),
        };
        // Both objects are built outside the asserted lambda, so every scenario, including a bad
        // container password, must fail only once a step runs.
        using var authServer = new TestAuthServer(server);
        // The server e-mail scenario gives the client a different expected service address.
        using var authClient = new AuthClient(client, scenario == "server e-mail" ? "other@crm.example" : ServiceEmail);

        // ThrowsAnyAsync accepts any AuthException subtype, and the IsType check below then pins
        // the exact type. A scenario expecting the base class therefore fails if a subclass is
        // thrown.
        var ex = await Assert.ThrowsAnyAsync<AuthException>(async () =>
        {
            byte[] clientStep2 = await authClient.Step2(await authServer.Step1(await authClient.Step1()), "operator-pwd");
            var serializer = new XmlSerializer(typeof(ClientStep2Data));
            // The step 2 output is XML. It is deserialized to ClientStep2Data and serialized again
            // before the server sees it, even when nothing is changed.
            var data = (ClientStep2Data)serializer.Deserialize(new MemoryStream(clientStep2));
            if (scenario == "step 2 from the future")
                data.ClientTime2 = DateTime.UtcNow.AddMinutes(5);
            if (scenario == "step 2 altered")
                data.AuthDigest[0] ^= 1;
            using var ms = new MemoryStream();
            serializer.Serialize(ms, data);
            authServer.Step2(ms.ToArray(), out _, out _);
        });
        Assert.IsType(expected, ex);
    }
}

/// <summary>
/// Revokes the operator certificate in a temporary copy of ca.db through the supervisor's context,
/// then expects the server to refuse that operator at its first step. The copy is deleted in
/// finally, which leaves pki/ca.db unchanged for the other tests.
/// </summary>
public class RevocationTests
{
    [Fact]
    public async Task CertificateRevokedByAnAdministrator_IsThenRefused()
    {
        var pki = Path.Combine(AppContext.BaseDirectory, "pki");
        var db = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
        File.Copy(Path.Combine(pki, "ca.db"), db);
        try
        {
            using (var op = new BelsaFen.PKI.CiXCtx())
            using (var sup = new BelsaFen.PKI.CiXCtx())
            {
                Assert.True(op.Load(Path.Combine(pki, "operator.p12"), "operator-pwd").IsSuccessful);
                // Descriptor 0 of the operator container is the record passed to the revoke
                // request.
                Assert.True(op.GetX509ObjectDescriptor(0, out var rec).IsSuccessful);
                Assert.True(sup.Load(Path.Combine(pki, "supervisor.p12"), "supervisor-pwd").IsSuccessful);
                Assert.True(sup.OpenDatabase(db, "", "", "").IsSuccessful);
                Assert.True(sup.ProduceRevokeRequest(BelsaFen.PKI.CixRevokeReason.CiX_REVOKED_STATUS_KEYCOMPROMISE, DateTime.Now, DateTime.Now, rec).IsSuccessful);
            }
            // The two contexts are disposed before the server and client open the same database
            // copy.
            using var server = new TestAuthServer(MutualAuthTests.Params("service", "service-pwd", caDb: db));
            using var client = new AuthClient(MutualAuthTests.Params("operator", "operator-pwd", caDb: db), "crm-service@crm.example");
            await Assert.ThrowsAsync<ClientCertRevokedException>(async () => await server.Step1(await client.Step1()));
        }
        finally { File.Delete(db); }
    }
}

public class SensitiveDataEncryptorTests
{
    [Fact]
    public void EncryptThenDecrypt_RoundTrips_WithAFreshIvEachTime()
    {
        // GenerateKey is deterministic in its three inputs, so a second instance built from the
        // same inputs decrypts what the first produced; changing only the integer gives a
        // different 32-byte key.
        byte[] key = SensitiveDataEncryptor.GenerateKey("5.2", "1.0.3", 42);
        Assert.Equal(32, key.Length);
        Assert.NotEqual(key, SensitiveDataEncryptor.GenerateKey("5.2", "1.0.3", 43));

        using var encryptor = new SensitiveDataEncryptor(key);
        byte[] first = encryptor.EncryptString("Пароль оператора"), second = encryptor.EncryptString("Пароль оператора");
        // Equal plaintexts encrypt to different bytes, so each call draws its own IV.
        Assert.NotEqual(first, second);
        using var decryptor = new SensitiveDataEncryptor(SensitiveDataEncryptor.GenerateKey("5.2", "1.0.3", 42));
        Assert.Equal("Пароль оператора", decryptor.DecryptString(second));
        Assert.Null(decryptor.EncryptString(null));
        Assert.Null(decryptor.DecryptString(null));
    }

    [Theory]
    [InlineData(10, 0)]   // a key AES does not take
    [InlineData(32, 1)]   // ciphertext cut short
    public void Rejects(int keyLength, int cut)
    {
        // A 10-byte key fails because AES takes only 16, 24 or 32 bytes. A 32-byte key fails only
        // when decrypting the shortened data; ThrowsAny also accepts subclasses of
        // CryptographicException.
        Assert.ThrowsAny<CryptographicException>(() =>
        {
            using var encryptor = new SensitiveDataEncryptor(new byte[keyLength]);
            byte[] data = encryptor.EncryptString("дані");
            encryptor.DecryptString(data.Take(data.Length - cut).ToArray());
        });
    }
}
