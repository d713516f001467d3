// Part of the CRM service stand-in: the PKI settings and the audit filter; the other operations it
// serves are in MelnoLixService.*.cs by subject, the rest in MelnoLixService.Unimplemented.cs,
// answering StatusCode.Unimplemented.
using DataAccessLayer;
using MelnoLix;

namespace MelnoLixServer;

public partial class MelnoLixService(IConfiguration configuration, Sessions sessions, Database database) : IMelnoLix
{
    /// <summary>
    /// The PKI settings of the client (PkiCipherCfg.LoadSettingsFromService), from the section
    /// "PKIConfiguration" of appsettings.json, each under the name of the client's setting:
    /// CipherPKIPathDB (the CA database file), CipherPKIServerHost, CipherPKIDataBaseLogin,
    /// CipherPKIDataBasePassword (of the CA database), UpdateURL (the update location) and AuthCertEmail
    /// (the e-mail of the service's own certificate, which the client checks at sign-in). A value
    /// starting with "./" is a path relative to the service's folder and goes out as a full path.
    /// </summary>
    public ValueTask<IDictionary<string, string>> GetPKIConfiguration()
    {
        IDictionary<string, string> settings = configuration.GetSection("PKIConfiguration").GetChildren().ToDictionary(
            s => s.Key,
            s => ServicePath(s.Value));
        return new ValueTask<IDictionary<string, string>>(settings);
    }

    /// <summary>
    /// A setting's value; one starting with "./" is a path relative to the service's folder, made full.
    /// </summary>
    private static string ServicePath(string value)
    {
        return value.StartsWith("./") ? Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, value)) : value;
    }

    public ValueTask SetAuditEntityViewFilter(Ref<AuditEntityViewFilter> auditEntityViewFilter)
    {
        sessions.Current().AuditEntityViewFilter = auditEntityViewFilter.Value;
        return default;
    }
}
