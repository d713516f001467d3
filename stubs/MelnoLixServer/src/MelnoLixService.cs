// Part of the CRM service stand-in: the operations it serves (the rest are in
// MelnoLixService.Unimplemented.cs and answer StatusCode.Unimplemented).
using DataAccessLayer;
using MelnoLix;

namespace MelnoLixServer;

public partial class MelnoLixService(IConfiguration configuration, Sessions sessions) : IMelnoLix
{
    /// <summary>
    /// The PKI settings of the client (PkiCipherCfg.LoadSettingsFromService), from the section
    /// "PKIConfiguration" of appsettings.json, each under the name of the client's setting:
    /// CipherPKIPathDB (the CA database file), CipherPKIServerHost, CipherPKIDataBaseLogin,
    /// CipherPKIDataBasePassword (of the CA database) and UpdateURL (the update location). A value
    /// starting with "./" is a path relative to the service's folder and goes out as a full path.
    /// </summary>
    public ValueTask<IDictionary<string, string>> GetPKIConfiguration()
    {
        IDictionary<string, string> settings = configuration.GetSection("PKIConfiguration").GetChildren().ToDictionary(
            s => s.Key,
            s => s.Value.StartsWith("./") ? Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, s.Value)) : s.Value);
        return new ValueTask<IDictionary<string, string>>(settings);
    }

    public ValueTask SetAuditEntityViewFilter(Ref<AuditEntityViewFilter> auditEntityViewFilter)
    {
        sessions.Current().AuditEntityViewFilter = auditEntityViewFilter.Value;
        return default;
    }
}
