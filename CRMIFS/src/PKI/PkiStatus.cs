using System;

namespace CRMIFS.PKI;

/// <summary>
/// Frontend information class for PKI certificate.
/// </summary>
public class PkiStatus
{
    /// <summary>
    /// State of the certificate as determined by CA.
    /// </summary>
    public PkiObjState State { get; private set; }

    /// <summary>
    /// Contains a value only if <see cref="HasCertificate"/> is true.
    /// </summary>
    public string CertSerialNumber { get; set; }

    /// <summary>
    /// Gets or sets the value of ValidFrom field for KeyPair (CA ObjAttr).
    /// </summary>
    public DateTime? KeyValidFrom { get; set; }

    /// <summary>
    /// Gets or sets the value of ValidBefore field for KeyPair (CA ObjAttr).
    /// </summary>
    public DateTime? KeyValidBefore { get; set; }

    /// <summary>
    /// Gets or sets the value of ValidFrom field for Certificate (CA ObjAttr).
    /// </summary>
    public DateTime? CertValidFrom { get; set; }

    /// <summary>
    /// Gets or sets the value of ValidBefore field for Certificate (CA ObjAttr).
    /// </summary>
    public DateTime? CertValidBefore { get; set; }

    /// <summary>
    /// Gets or sets the value of 'Issued' field.
    /// </summary>
    public DateTime? Issued { get; set; }

    /// <summary>
    /// Gets or sets the value of 'BlockDate'.
    /// </summary>
    public DateTime? BlockDate { get; set; }

    /// <summary>
    /// Gets or sets the value of 'RevokeDate'.
    /// </summary>
    public DateTime? RevokeDate { get; set; }

    /// <summary>
    /// Gets or sets the value of 'BlockCount'.
    /// </summary>
    public uint? BlockCount { get; set; }

    /// <summary>
    /// JIB: =[actor.name]
    /// </summary>
    public string SubjectCommonName { get; set; }

    /// <summary>
    /// JIB: =[oper.survey-n]
    /// </summary>
    public string PSPNumber { get; set; }

    /// <summary>
    /// JIB: =[oper.ident-n]
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// JIB: =[oper.org-n]
    /// </summary>
    public string SubjectOrganizationName { get; set; }

    /// <summary>
    /// JIB: =[oper.org-n]
    /// </summary>
    public string SubjectOrganizationalUnitName { get; set; }

    /// <summary>
    /// Signaling the PKI that items Subject.CN etc. should be generated automatically 
    /// </summary>
    public bool IsStartCert { get; set; } 

    /// <summary>
    /// Signalize that the Certificate is registered as a robot certificate.
    /// </summary>
    public bool IsRobotCert { get; set; }

    /// <summary>
    /// Signalize that the Certificate is registered as sign certificate.
    /// </summary>
    public bool IsSignCert { get; set; }

    /// <summary>
    /// Indicates that the certificate is in progress to revoking.
    /// </summary>
    public bool Revoking { get; set; }

    /// <summary>
    /// Indicates that the certificate is in progress to blocking.
    /// </summary>
    public bool Blocking { get; set; }

    /// <summary>
    /// Indicates that the certificate is in progress to resume (unblock).
    /// </summary>
    public bool Resuming { get; set; }

    /// <summary>
    /// Result of the current status query in HTML.
    /// </summary>
    public string Html { get; set; }

    /// <summary>
    /// Creates object.
    /// </summary>
    public PkiStatus(PkiObjState pkiObjState)
    {
        // State is fixed at creation; every other field is filled in by the caller afterwards.
        State = pkiObjState;
    }

    /// <summary>
    /// Specify that the Pki status contains a certificate, i.e. the object is registered
    /// at the CA and is not only requested.
    /// </summary>
    public bool HasCertificate
    {
        // Computed on every read from State, so it stays consistent with the state passed to the
        // constructor.
        get
        {
            // Every state except ObjectNotFound and REQUESTED counts as having a certificate,
            // including InternalUnknown, UNKNOWN, REVOKED and EXPIRE. CertSerialNumber should only
            // be read when this is true.
            return State != PkiObjState.ObjectNotFound && State != PkiObjState.REQUESTED;
        }
    }
}
