// Part of the CRM service stand-in: the sessions of signed-in clients.
using System.Collections.Concurrent;
using DataAccessLayer;

namespace MelnoLixServer;

/// <summary>
/// Sessions keyed by the value of the cookie <see cref="CookieName"/>, which sign-in sets and the
/// client's cookie container sends back with every later call. Sign-in step 1 opens a session that
/// holds the exchange (<see cref="Session.Auth"/>); step 2 signs it in for the operator.
/// </summary>
public class Sessions(IHttpContextAccessor http, Database database)
{
    public const string CookieName = "crm-session";

    private readonly ConcurrentDictionary<string, Session> sessions = new();

    /// <summary>
    /// Opens a session for the calling client in place of the one it had, and sets its cookie on
    /// the answer.
    /// </summary>
    public Session Open()
    {
        var old = Find();
        if (old != null)
            Close(old);
        var session = new Session { Id = Guid.NewGuid().ToString("N"), LastUsed = DateTime.UtcNow };
        sessions[session.Id] = session;
        http.HttpContext.Response.Cookies.Append(CookieName, session.Id);
        return session;
    }

    /// <summary>
    /// The caller's session, signed in or not; null without one.
    /// </summary>
    public Session Find()
    {
        return http.HttpContext.Request.Cookies.TryGetValue(CookieName, out var id) && sessions.TryGetValue(id, out var session)
            ? session
            : null;
    }

    /// <summary>
    /// The caller's signed-in session, its idle time started again. Without one, or after
    /// ConfigOptions.SessionTimeout minutes without a call (the session then closes), the call
    /// answers "session expired".
    /// </summary>
    public Session Current()
    {
        var session = Find();
        if (session?.OperatorId == null)
            throw Faults.SessionExpired();
        var now = DateTime.UtcNow;
        if (now - session.LastUsed > TimeSpan.FromMinutes(database.ReadConfigOptions().SessionTimeout))
        {
            Close(session);
            throw Faults.SessionExpired();
        }
        session.LastUsed = now;
        return session;
    }

    public void Close(Session session)
    {
        sessions.TryRemove(session.Id, out _);
        session.Auth?.Dispose();
    }
}

public class Session
{
    public string Id { get; init; }

    /// <summary>
    /// The sign-in exchange between steps 1 and 2; null before and after.
    /// </summary>
    public OperatorAuthServer Auth { get; set; }

    /// <summary>
    /// The signed-in operator; null until sign-in step 2 succeeds.
    /// </summary>
    public long? OperatorId { get; set; }

    /// <summary>
    /// Time (UTC) of the last call in the session.
    /// </summary>
    public DateTime LastUsed { get; set; }

    /// <summary>
    /// The PwdUpdateTS GenMyNewPasswordUID gave, which ChangeUserPasswordEx must bring back.
    /// </summary>
    public long? PwdUpdateTS { get; set; }

    /// <summary>
    /// Audit filter the views are read with; null outside audit mode.
    /// </summary>
    public AuditEntityViewFilter AuditEntityViewFilter { get; set; }
}
