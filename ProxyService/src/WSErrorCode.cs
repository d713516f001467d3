namespace ProxyService;

/// <summary>
/// Error codes the service puts in the trailer <see cref="WSErrorDecoder.TrailerKey"/>, by name.
/// </summary>
public enum WSErrorCode
{
    /// <summary>
    /// The answer carries no code.
    /// </summary>
    None = 0,

    /// <summary>
    /// The session is unknown or timed out: sign in again.
    /// </summary>
    SessionExpired = 1,

    /// <summary>
    /// The service cannot serve now.
    /// </summary>
    ServiceNotAvailable = 2,
}
