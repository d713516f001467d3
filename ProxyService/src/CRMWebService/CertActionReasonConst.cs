namespace ProxyService.CRMWebService;

/// <summary>
/// Source of the reason of a CA action (PkiRequestConfig.ReasonSource), a byte like
/// CAActionsHistory.CertActionReasonId.
/// </summary>
public enum CertActionReasonConst : byte
{
}
