using ProxyService.CRMWebService;

namespace CRMIFS.PKI;

/// <summary>
/// Base configuration for a single PKI request.
/// </summary>
public abstract class PkiRequestConfig
{
    /// <summary>
    /// Returns or sets event reason details.
    /// </summary>
    public string ReasonDetails { get; set; }

    /// <summary>
    /// Returns or sets event reason source.
    /// </summary>
    public CertActionReasonConst ReasonSource { get; set; }
}
