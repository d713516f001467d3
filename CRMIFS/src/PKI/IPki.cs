using ModelLayer;
using System.Windows.Forms;

namespace CRMIFS.PKI;

/// <summary>
/// PKI interface
/// </summary>
public interface IPki
{
    /// <summary>
    /// Initiates a request for operator's certificate. If successful, request is registered
    /// to the Certification Authority, awaiting verification. In this state the certificate 
    /// is not usable.
    /// </summary>
    /// <param name="entity">
    /// End entity descriptor structure.
    /// </param>
    /// <param name="config">
    /// Request configuration.
    /// </param>
    /// <param name="ownerWindow">
    /// The method may pop up (in some cases) a window during execution. The parent window of
    /// such a window is represented by this parameter (if different from null).
    /// </param>
    /// <returns>
    /// The result of a certificate request operation. Requests, that fail can be repeated.
    /// Requests that succeed can no longer be invoked.
    /// </returns>
    PkiRequestResult Request(
        PkiEndEntity entity,
        PkiRequestConfig config,
        IWin32Window ownerWindow);
    
    /// <summary>
    /// Execute request for an operator's certificate revocation.
    /// </summary>
    /// <param name="entity">
    /// End entiti descriptor structure.
    /// </param>
    /// <param name="config">
    /// Request configuration.
    /// </param>
    /// <param name="ownerWindow">
    /// The method may pop up (in some cases) a window during execution. The parent window of
    /// such a window is represented by this parameter (if different from null).
    /// </param>
    /// <returns>
    /// Result of a certificate revocation request.
    /// </returns>
    PkiRequestResult Revoke(
        PkiEndEntity entity,
        PkiRequestConfig config,
        IWin32Window ownerWindow);
    
    /// <summary>
    /// Executes request for an operator's certificate blocking.
    /// </summary>
    /// <param name="entity">
    /// End entiti descriptor structure.
    /// </param>
    /// <param name="config">
    /// Request configuration.
    /// </param>
    /// <param name="ownerWindow">
    /// The method may pop up (in some cases) a window during execution. The parent window of
    /// such a window is represented by this parameter (if different from null).
    /// </param>
    /// <returns>
    /// Result of a certificate blocking request.
    /// </returns>
    PkiRequestResult Block(
        PkiEndEntity entity,
        PkiRequestConfig config,
        IWin32Window ownerWindow);
    
    /// <summary>
    /// Execute request for operator's certificate unblocking.
    /// </summary>
    /// <param name="entity">
    /// End entiti descriptor structure.
    /// </param>
    /// <param name="config">
    /// Request configuration.
    /// </param>
    /// <param name="ownerWindow">
    /// The method may pop up (in some cases) a window during execution. The parent window of
    /// such a window is represented by this parameter (if different from null).
    /// </param>
    /// <returns>
    /// Result of an certificate unblock request.
    /// </returns>
    PkiRequestResult Unblock(
        PkiEndEntity entity,
        PkiRequestConfig config,
        IWin32Window ownerWindow);

    /// <summary>
    /// Gets the status of the certificate. Valid definite certificate state (issued) is obtained
    /// only after contacting the CA.
    /// </summary>
    /// <param name="entity">
    /// Descriptor of end entity.
    /// </param>
    /// <param name="statusDigitalSignature">
    /// Status for certificate with digital sign key usage.
    /// </param>
    /// <param name="statusKeyAgreement">
    /// Status for certificate with key agreement key usage.
    /// </param>
    /// <param name="ownerWindow">
    /// For queries that contain online component of the authentication code necessary to support
    /// authentication, this parameter contains a reference to the owner window.
    /// </param>
    /// <returns>
    /// Result of status request.
    /// </returns>
    PkiResult GetStatus(PkiEndEntity entity,
        out PkiStatus statusDigitalSignature,
        out PkiStatus statusKeyAgreement,
        IWin32Window ownerWindow);
    
    /// <summary>
    /// Gets the status of the certificate. Valid definite certificate state (issued) is obtained
    /// only after contacting the CA.
    /// </summary>
    /// <param name="entity">
    /// Descriptor of end entity.
    /// </param>
    /// <param name="statusDigitalSignature">
    /// Status for certificate with digital sign key usage.
    /// </param>
    /// <param name="statusKeyAgreement">
    /// Status for certificate with key agreement key usage.
    /// </param>
    /// <param name="ownerWindow">
    /// For queries that contain online component of the authentication code necessary to support
    /// authentication, this parameter contains a reference to the owner window.
    /// </param>
    /// <returns>
    /// Result of status request.
    /// </returns>
    PkiResult GetStatus(CertLink entity,
        out PkiStatus statusDigitalSignature,
        out PkiStatus statusKeyAgreement,
        IWin32Window ownerWindow);

    /// <summary>
    /// Gets the status of the certificate. Valid definite certificate state (issued) is obtained
    /// only after contacting the CA.
    /// </summary>
    /// <param name="entity">
    /// Descriptor of end entity.
    /// </param>
    /// <param name="statusDigitalSignature">
    /// Status for certificate with digital sign key usage.
    /// </param>
    /// <param name="statusKeyAgreement">
    /// Status for certificate with key agreement key usage.
    /// </param>
    /// <returns>
    /// Result of status request.
    /// </returns>
    PkiResult GetStatusSync(PkiEndEntity entity,
        out PkiStatus statusDigitalSignature,
        out PkiStatus statusKeyAgreement);
    
    /// <summary>
    /// Gets the status of the certificate. Valid definite certificate state (issued) is obtained
    /// only after contacting the CA.
    /// </summary>
    /// <param name="entity">
    /// Descriptor of end entity.
    /// </param>
    /// <param name="statusDigitalSignature">
    /// Status for certificate with digital sign key usage.
    /// </param>
    /// <param name="statusKeyAgreement">
    /// Status for certificate with key agreement key usage.
    /// </param>
    /// <returns>
    /// Result of status request.
    /// </returns>
    PkiResult GetStatusSync(CertLink entity,
        out PkiStatus statusDigitalSignature,
        out PkiStatus statusKeyAgreement);

    /// <summary>
    /// Return list of available command to execute whith certificate
    /// </summary>
    /// <param name="state">
    /// State of PKI object
    /// </param>
    PkiAvailCmd GetAvailableCommands(PkiObjState state);

    /// <summary>
    /// Represents operator interface method to configure PKI request.
    /// Opens specific form for editing request parameters.
    /// </summary>
    /// <param name="entity">
    /// Entity descriptor.
    /// </param>
    /// <param name="config">
    /// Configuration of specific request, that is held by <see cref="PkiEndEntity"/> record.
    /// </param>
    /// <param name="cmd">
    /// Available command for which method is called
    /// </param>
    /// <param name="ownerWindow">
    /// Owner window of the form.
    /// </param>
    /// <returns>
    /// Result of request configuration.
    /// </returns>
    PkiResult ConfigureRequest(
        PkiEndEntity entity,
        out PkiRequestConfig config,
        PkiAvailCmd cmd,
        IWin32Window ownerWindow);
}
