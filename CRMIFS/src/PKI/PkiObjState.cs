namespace CRMIFS.PKI;

/// <summary>
/// Defines values indicating PKI object state.
/// </summary>
public enum PkiObjState
{
    /// <summary>
    /// Internal value
    /// </summary>
    InternalUnknown = 0,

    /// <summary>
    /// Object not registered at CA.
    /// </summary>
    ObjectNotFound = 1,

    /// <summary>
    /// CA returns an unknown state.
    /// </summary>
    UNKNOWN = 2,

    /// <summary>
    /// The object was created but the certificate wasn't requested.
    /// </summary>
    CERTIFICATED = 3,

    /// <summary>
    /// The object is valid.
    /// </summary>
    ACTUAL = 4,

    /// <summary>
    /// The object is blocked.
    /// </summary>
    BLOCKED = 5,

    /// <summary>
    /// The object is revoked.
    /// </summary>
    REVOKED = 6,

    /// <summary>
    /// The object is no longer active (expired).
    /// </summary>
    EXPIRE = 7,

    /// <summary>
    /// Object has been replaced by another one.
    /// </summary>
    REPLACED = 8,

    /// <summary>
    /// Certificate requested but isn't verified/issued yet.
    /// </summary>
    REQUESTED = 9
}
