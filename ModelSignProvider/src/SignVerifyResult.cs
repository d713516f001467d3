/*
 * Immutable outcome of a signature check, holding a code, an optional signer certificate serial
 * and failure text.
 */
namespace ModelSignProvider;

public class SignVerifyResult
{
    public SignVerifyResultCode ResultCode { get; }
    public byte[]? SignerCertSerial { get; }
    public string? FailureCause { get; }

    /// <summary>
    /// A call with no arguments yields Unknown with a null serial and cause.
    /// </summary>
    public SignVerifyResult(SignVerifyResultCode resultCode = SignVerifyResultCode.Unknown, byte[]? signerCertSerial = null, string? failureCause = null)
    {
        ResultCode = resultCode;
        SignerCertSerial = signerCertSerial;
        FailureCause = failureCause;
    }
}
