// Part of the CRM service stand-in: the server side of the mutual authentication
// (MutualAuthLib.AuthServer) for the operators of the table Operator.
using System.Security.Cryptography;
using System.Text;
using ModelLayer;
using MutualAuthLib;

namespace MelnoLixServer;

/// <summary>
/// One sign-in exchange: step 1 finds the operator of the client's certificate (its e-mail,
/// passport number and serial) and hands the client the operator's password salt and a fresh
/// challenge; step 2 checks the AuthDigest the client made from the password against the stored
/// hash.
/// </summary>
public sealed class OperatorAuthServer(InitializationParams initializationParams, Database database) : AuthServer(initializationParams)
{
    static OperatorAuthServer()
    {
        // BelsaFen decodes the CiX509 library's texts as code page 1251
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
    }

    /// <summary>
    /// The operator of the client's certificate; null until step 1 finds one.
    /// </summary>
    public OperatorLogon Operator { get; private set; }

    private byte[] authChallenge;

    protected override Task<(bool, byte[], byte[])> CheckOperator(string Email, string Passport, string CertSN)
    {
        Operator = database.Query<OperatorLogon>(
            OperatorLogon.Select + " WHERE Email = @email AND Passport = @passport AND CertSerialNum = @serial AND IsLogonEnabled = 1 AND Deleted IS NULL",
            ("@email", Email), ("@passport", Passport), ("@serial", CertSN)).SingleOrDefault();
        authChallenge = RandomNumberGenerator.GetBytes(32);
        return Task.FromResult(Operator == null ? (false, (byte[])null, (byte[])null) : (true, Operator.PasswordSalt, authChallenge));
    }

    /// <summary>
    /// Step 2: true when the client's AuthDigest proves the operator's password.
    /// </summary>
    public bool Step2(byte[] clientStep2Data)
    {
        Step2(clientStep2Data, out var clientSalt, out var authDigest);
        return CryptographicOperations.FixedTimeEquals(Digest(Operator.PasswordHash, [1, 1], authChallenge, clientSalt), authDigest);
    }

    /// <summary>
    /// HMAC-SHA1 keyed by a password hash, SHA1(UTF-16LE(password) + salt), over the parts in turn:
    /// the AuthDigest of MutualAuthLib.AuthClient, and the command digest of a password change.
    /// </summary>
    public static byte[] Digest(byte[] passwordHash, params byte[][] parts)
    {
        using var hmac = new HMACSHA1(passwordHash);
        return hmac.ComputeHash(parts.SelectMany(p => p).ToArray());
    }
}

/// <summary>
/// What sign-in and password change read of an operator's row.
/// </summary>
public sealed class OperatorLogon : Model
{
    public const string Select = "SELECT OperatorId, Robot, CertLinkId, NextCertLinkId, PasswordSalt, PasswordHash, PwdChangeOnly, " +
        "PwdWasReset, PwdUpdated, PwdUpdatesCtr, LastLogin FROM Operator";

    [Bind("OperatorId")]
    public long OperatorId { get; set; }

    [Bind("Robot")]
    public bool Robot { get; set; }

    [Bind("CertLinkId")]
    public long? CertLinkId { get; set; }

    [Bind("NextCertLinkId")]
    public long? NextCertLinkId { get; set; }

    [Bind("PasswordSalt")]
    public byte[] PasswordSalt { get; set; }

    [Bind("PasswordHash")]
    public byte[] PasswordHash { get; set; }

    [Bind("PwdChangeOnly")]
    public bool PwdChangeOnly { get; set; }

    [Bind("PwdWasReset")]
    public bool PwdWasReset { get; set; }

    /// <summary>
    /// When the password was last set (UTC).
    /// </summary>
    [Bind("PwdUpdated")]
    public DateTime PwdUpdated { get; set; }

    [Bind("PwdUpdatesCtr")]
    public int PwdUpdatesCtr { get; set; }

    /// <summary>
    /// The last sign-in (UTC); null before the first.
    /// </summary>
    [Bind("LastLogin")]
    public DateTime? LastLogin { get; set; }
}
