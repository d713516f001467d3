namespace CRMIFS.PKI;

/// <summary>
/// The <see cref="PkiRequestResult"/> structure encapsulates information about the result
/// of the call of the <see cref="IPki.Request"/>, <see cref="IPki.Revoke"/>,
/// <see cref="IPki.Block"/> or <see cref="IPki.Unblock"/> method. In addition to the result
/// of the PKI operation only, informs the caller whether the operation request was sent to the
/// server, or not. In the second case, the value of
/// <see cref="PkiRequestResult.RequestExecuted"/> is set to false, the value of
/// <see cref="PkiRequestResult.RequestStatus"/> also remains unset.
/// </summary>
public struct PkiRequestResult
{
    /// <summary>
    /// Returns the status of the PKI operation.
    /// </summary>
    public PkiResult Result { get; private set; }

    /// <summary>
    /// If not null, it represents the numeric value of the 'requestStatus' variable, which is
    /// returned by the method of sending the request to the server. It is not a human-readable value!
    /// The value is null if <see cref="PkiRequestResult.RequestExecuted"/> is false.
    /// </summary>
    public int? RequestStatus { get; private set; }

    /// <summary>
    /// Returns information about whether a request for the PKI operation has been sent to the
    /// server. If false, the client did not separately send the request, or did not send it during
    /// validation, etc.
    /// </summary>
    public bool RequestExecuted { get; private set; }

    /// <summary>
    /// Creates a new instance of the structure.
    /// </summary>
    public PkiRequestResult(PkiResult result)
    {
        // Only this constructor can carry a non-success result, and it always marks the request as
        // not sent.
        Result = result;
        RequestStatus = null;
        // False tells the caller the failure happened before anything reached the server, so
        // RequestStatus is meaningless.
        RequestExecuted = false;
    }

    /// <summary>
    /// Creates a new instance of the structure.
    /// </summary>
    public PkiRequestResult(int? status, bool requestExecuted)
    {
        // Reaching the server counts as a successful call; the outcome is judged from status,
        // which may still be null.
        Result = PkiResult.ExecutedSuccessful;
        RequestStatus = status;
        RequestExecuted = requestExecuted;
    }
}
