// Part of the CRM service stand-in: sign-in, the session's operator, the operator's password
// change and the versions of the system.
using System.Security.Cryptography;
using MelnoLix;
using ModelLayer;
using MutualAuthLib;

namespace MelnoLixServer;

public partial class MelnoLixService
{
    /// <summary>
    /// Sign-in step 1: opens a session for the client (its cookie on the answer) that keeps the
    /// exchange until step 2. The service signs with its own key container (section "ServiceKey"
    /// of appsettings.json) and reads the CA database of "PKIConfiguration"; each step may take
    /// ConfigOptions.TwoStepTransactTimeout seconds.
    /// </summary>
    public async ValueTask<IMelnoLix.ServerStep1Reply> AuthServerStep1(byte[] clientStep1Data)
    {
        var session = sessions.Open();
        var pki = configuration.GetSection("PKIConfiguration");
        session.Auth = new OperatorAuthServer(new InitializationParams
        {
            PKICtx = ServicePath(configuration["ServiceKey:PKICtx"]),
            PKICtxPassword = configuration["ServiceKey:PKICtxPassword"],
            OneStepTimeout = TimeSpan.FromSeconds(database.ReadConfigOptions().TwoStepTransactTimeout),
            CAParams = new CAConnectionParams
            {
                CertDBPath = ServicePath(pki["CipherPKIPathDB"]),
                CertDBServer = pki["CipherPKIServerHost"],
                DBLogin = pki["CipherPKIDataBaseLogin"],
                DBPassword = pki["CipherPKIDataBasePassword"],
            },
        }, database);
        try
        {
            var serverStep1Data = await session.Auth.Step1(clientStep1Data);
            return new IMelnoLix.ServerStep1Reply(serverStep1Data, session.Auth.Operator.Robot);
        }
        catch (AuthException ex)
        {
            sessions.Close(session);
            throw Faults.SignInRefused(ex);
        }
    }

    /// <summary>
    /// Sign-in step 2: with the operator's password proved, the session is signed in for the
    /// operator. PwdChangeOnly when the operator's row says so or the password is older than
    /// ConfigOptions.PasswordTimeout days; NeedCertSwitch when a next certificate waits.
    /// </summary>
    public ValueTask<IMelnoLix.ServerStep2Reply> AuthServerStep2(byte[] clientStep2Data)
    {
        var session = sessions.Find();
        var auth = session?.Auth ?? throw Faults.SessionExpired();
        session.Auth = null;
        using (auth)
        {
            bool passwordMatches;
            try
            {
                passwordMatches = auth.Step2(clientStep2Data);
            }
            catch (AuthException ex)
            {
                sessions.Close(session);
                throw Faults.SignInRefused(ex);
            }
            if (!passwordMatches)
            {
                sessions.Close(session);
                throw Faults.WrongPassword();
            }
            var logon = auth.Operator;
            database.Execute("UPDATE Operator SET LastLogin = datetime('now') WHERE OperatorId = @id", ("@id", logon.OperatorId));
            session.OperatorId = logon.OperatorId;
            session.LastUsed = DateTime.UtcNow;
            var passwordExpired = logon.PwdUpdated.AddDays(database.ReadConfigOptions().PasswordTimeout) < DateTime.UtcNow;
            return new ValueTask<IMelnoLix.ServerStep2Reply>(new IMelnoLix.ServerStep2Reply(
                logon.LastLogin, logon.PwdChangeOnly || passwordExpired, logon.NextCertLinkId != null, logon.PwdWasReset));
        }
    }

    public ValueTask CloseUserSession()
    {
        sessions.Close(sessions.Current());
        return default;
    }

    public ValueTask<IMelnoLix.CurrentOperatorData> GetCurrentOperatorId()
    {
        var logon = Logon(sessions.Current());
        return new ValueTask<IMelnoLix.CurrentOperatorData>(
            new IMelnoLix.CurrentOperatorData(logon.OperatorId, logon.CertLinkId, logon.NextCertLinkId != null));
    }

    public ValueTask<Ref<Operator>> GetOperatorById(EntityId OperatorId)
    {
        sessions.Current();
        var rows = database.Query<Operator>(
            "SELECT OperatorId, Login, PhysicalPersonId, Email, DirectPhone, Supervisor, IsLogonEnabled, RAOfficeId, CertLinkId, " +
            "GrantedRoles, LocalOnlyRoles, NextCertLinkId, Robot, Created, Updated, Deleted FROM Operator WHERE OperatorId = @id",
            ("@id", OperatorId.Value));
        return new ValueTask<Ref<Operator>>(new Ref<Operator>(rows.SingleOrDefault()));
    }

    /// <summary>
    /// Starts a change of the session operator's password: PwdUpdateTS names this change (the
    /// session keeps it for ChangeUserPasswordEx), PwdUpdatesCtr counts the changes made so far and
    /// PwdSaltForSign is the salt of the current password.
    /// </summary>
    public ValueTask<IMelnoLix.GenMyNewPasswordUIDResponse> GenMyNewPasswordUID()
    {
        var session = sessions.Current();
        var logon = Logon(session);
        session.PwdUpdateTS = DateTime.UtcNow.Ticks;
        return new ValueTask<IMelnoLix.GenMyNewPasswordUIDResponse>(new IMelnoLix.GenMyNewPasswordUIDResponse(
            logon.OperatorId, session.PwdUpdateTS.Value, logon.PwdUpdatesCtr, logon.PasswordSalt));
    }

    /// <summary>
    /// Sets the session operator's new password. ClientSeed is the new salt and NewPwdHash the new
    /// password hash, SHA1(UTF-16LE(new password) + ClientSeed). CmdDigest proves the current
    /// password: HMAC-SHA1 keyed by SHA1(UTF-16LE(current password) + PwdSaltForSign) over
    /// PwdUpdateTS (8 bytes) and PwdUpdatesCtr (4 bytes) as BitConverter gives them, ClientSeed and
    /// NewPwdHash. The change clears PwdChangeOnly and PwdWasReset.
    /// </summary>
    public ValueTask ChangeUserPasswordEx(IMelnoLix.ChangeUserPasswordExRequest request)
    {
        var session = sessions.Current();
        var logon = Logon(session);
        var digest = OperatorAuthServer.Digest(logon.PasswordHash, BitConverter.GetBytes(request.PwdUpdateTS),
            BitConverter.GetBytes(logon.PwdUpdatesCtr), request.ClientSeed, request.NewPwdHash);
        if (session.PwdUpdateTS != request.PwdUpdateTS || !CryptographicOperations.FixedTimeEquals(digest, request.CmdDigest))
            throw Faults.WrongPassword();
        session.PwdUpdateTS = null;
        database.Execute(
            "UPDATE Operator SET PasswordSalt = @salt, PasswordHash = @hash, PwdUpdated = datetime('now'), PwdUpdatesCtr = PwdUpdatesCtr + 1, " +
            "PwdChangeOnly = 0, PwdWasReset = 0, Updated = datetime('now') WHERE OperatorId = @id",
            ("@salt", request.ClientSeed), ("@hash", request.NewPwdHash), ("@id", logon.OperatorId));
        return default;
    }

    public ValueTask<SysInfo> GetDBVersion()
    {
        sessions.Current();
        return new ValueTask<SysInfo>(database.Query<SysInfo>(
            "SELECT ParamId, Name, Value, Updated FROM SysInfo WHERE Name = @name", ("@name", "DBVersion")).Single());
    }

    /// <summary>
    /// The rows of SysInfo, then the SQLite engine's version and the service's (GetWebVersion).
    /// </summary>
    public ValueTask<SysInfo[]> GetFullVersionInfo()
    {
        sessions.Current();
        var rows = database.Query<SysInfo>(
            "SELECT ParamId, Name, Value, Updated FROM SysInfo UNION ALL " +
            "SELECT (SELECT MAX(ParamId) FROM SysInfo) + 1, @name, sqlite_version(), datetime('now') ORDER BY ParamId",
            ("@name", "SQLiteVersion"));
        var service = new SysInfo
        {
            ParamId = rows.Max(r => r.ParamId) + 1, Name = "WebVersion", Value = WebVersion(),
            Updated = File.GetLastWriteTimeUtc(typeof(MelnoLixService).Assembly.Location),
        };
        return new ValueTask<SysInfo[]>(rows.Append(service).ToArray());
    }

    public ValueTask<string> GetWebVersion()
    {
        sessions.Current();
        return new ValueTask<string>(WebVersion());
    }

    private static string WebVersion()
    {
        return typeof(MelnoLixService).Assembly.GetName().Version.ToString();
    }

    /// <summary>
    /// The sign-in data of the session's operator.
    /// </summary>
    private OperatorLogon Logon(Session session)
    {
        return database.Query<OperatorLogon>(OperatorLogon.Select + " WHERE OperatorId = @id", ("@id", session.OperatorId)).Single();
    }
}
