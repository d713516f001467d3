using System;

namespace CRMIFS.PKI;

/// <summary>
/// List of available commands to execute with certificate object
/// </summary>
[Flags]
public enum PkiAvailCmd
{
    /// <summary>
    /// Bit 0 is unused, so the first command is value 2; for example AllowRevoke | AllowBlock is 4
    /// + 8 = 12. Test with HasFlag or a mask, since None is 0.
    /// </summary>
    None = 0,

    /// <summary>
    /// Allow the Request command on certificate
    /// </summary>
    AllowRequest    = 1 << 1,

    /// <summary>
    /// Allow the Revoke command on certificate
    /// </summary>
    AllowRevoke     = 1 << 2,

    /// <summary>
    /// Allow the Block command on certificate
    /// </summary>
    AllowBlock      = 1 << 3,

    /// <summary>
    /// Allow the Unblock command on certificate
    /// </summary>
    AllowUnblock    = 1 << 4,
}
