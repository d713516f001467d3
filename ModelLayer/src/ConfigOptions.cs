/*
 * Settings bag serialized through a data contract. Every property is a DataMember, so each one is
 * serialized, and none carries logic or validation.
 */
using System.Runtime.Serialization;

namespace ModelLayer;

[DataContract]
public class ConfigOptions
{
    [DataMember]
    public short TwoStepTransactTimeout { get; set; }

    /// <summary>
    /// Byte-typed limits cap at 255, so a session or inactivity timeout, attempt count or password
    /// length above that cannot be represented. Short-typed timeouts go up to 32767.
    /// </summary>
    [DataMember]
    public byte SessionTimeout { get; set; }

    [DataMember]
    public byte InactivityTimeout { get; set; }

    [DataMember]
    public short PasswordTimeout { get; set; }

    [DataMember]
    public byte MaxAllowAuthAttempts { get; set; }

    [DataMember]
    public byte MinPasswordLength { get; set; }

    [DataMember]
    public byte MinPasswordStrength { get; set; }

    [DataMember]
    public bool CheckNewPasswordDiff { get; set; }

    [DataMember]
    public bool ResetPasswordAutoGen { get; set; }

    [DataMember]
    public bool VerifySignatureOnUpdate { get; set; }

    [DataMember]
    public bool AllowSimplePasswordLogin { get; set; }

    [DataMember]
    public byte CertExpirationReminderDays { get; set; }

    /// <summary>
    /// Plain strings with no parsing or format check in this class, so whatever the sender sets
    /// here arrives as is.
    /// </summary>
    [DataMember]
    public string FilterLanguages { get; set; }

    [DataMember]
    public bool IsSuperAuthFailsLimited { get; set; }

    [DataMember]
    public string DefaultEmailAddressDomain { get; set; }

    [DataMember]
    public bool AutoGenPwdInTwoCases { get; set; }

    [DataMember]
    public byte AcceptableTimeDiff { get; set; }

    [DataMember]
    public bool HidePassportDRFOScansTab { get; set; }

    [DataMember]
    public bool ShowPassportDRFOScansToSuper { get; set; }

    [DataMember]
    public bool HidePhotoSignScansTab { get; set; }

    [DataMember]
    public bool ShowPhotoSignScansToSuper { get; set; }
}
