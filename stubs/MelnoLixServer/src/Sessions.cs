// Part of the CRM service stand-in: the sessions of signed-in clients.
using System.Collections.Concurrent;
using DataAccessLayer;

namespace MelnoLixServer;

/// <summary>
/// Sessions keyed by the value of the cookie <see cref="CookieName"/>, which sign-in sets and the
/// client's cookie container sends back with every later call.
/// </summary>
public class Sessions(IHttpContextAccessor http)
{
    public const string CookieName = "crm-session";

    private readonly ConcurrentDictionary<string, Session> sessions = new();

    /// <summary>
    /// Opens a session for the calling client and sets its cookie on the answer.
    /// </summary>
    public Session Open()
    {
        var id = Guid.NewGuid().ToString("N");
        var session = new Session();
        sessions[id] = session;
        http.HttpContext.Response.Cookies.Append(CookieName, id);
        return session;
    }

    /// <summary>
    /// The caller's session; without one the call answers "session expired".
    /// </summary>
    public Session Current()
    {
        return http.HttpContext.Request.Cookies.TryGetValue(CookieName, out var id) && sessions.TryGetValue(id, out var session)
            ? session
            : throw Faults.SessionExpired();
    }
}

public class Session
{
    /// <summary>
    /// Audit filter the views are read with; null outside audit mode.
    /// </summary>
    public AuditEntityViewFilter AuditEntityViewFilter { get; set; }
}
