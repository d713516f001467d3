namespace CRMIFS.PKI;

/// <summary>
/// The result of a PKI operation call.
/// </summary>
public enum PkiResult
{
    /// <summary>
    /// The method executed successfully.
    /// </summary>
    ExecutedSuccessful = 0,

    /// <summary>
    /// Not enough rights to perform the operation on the server.
    /// </summary>
    LowPermission      = 1,

    /// <summary>
    /// The method was unable to identify the object (operator) on the server.
    /// </summary>
    ObjectNotFound     = 2,

    /// <summary>
    /// The operation is not valid for the object.
    /// </summary>
    InvalidOperationForObject = 3,

    /// <summary>
    /// Abort, Cancel, Quit tlačítko a podobně. Popup s dialogem byl asi zrušen.
    /// </summary>
    Canceled = 4
}
