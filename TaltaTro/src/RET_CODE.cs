namespace TaltaTro;

/// <summary>
/// Values are fixed integers starting at ENTLIB_ERROR_NONE = 0 with no gaps, so callers can test
/// success by comparing against zero; renumbering any member changes what existing callers and
/// stored codes mean.
/// </summary>
public enum RET_CODE
{
    /* Operation successful. */
    ENTLIB_ERROR_NONE                       = 0,
    /* Device not found (for instance when trying to enumerate an invalid index or calling a Fetch_X_ function with invalid Os type parameters). */
    ENTLIB_ERROR_DEVICE_NOT_FOUND           = 1,
    /* Invalid parameter */
    ENTLIB_ERROR_INVALID_PARAM              = 2,
    /* Generic WinAPI error. See GetLastError for more information. */
    ENTLIB_ERROR_WINAPI                     = 3,
    /* Invalid HSM handle provided. */
    ENTLIB_ERROR_INVALID_HANDLE             = 4,
    /* Incorrect password. */
    ENTLIB_ERROR_INVALID_PASSWORD           = 5,
    /* Fundamental hardware error from the HSM. Things to look for:
       * has the HSM stopped responding and rebooted? (check HSMs uptime)
       * if the HSM is virtual, did you reset the Virtual Machine? */
    ENTLIB_ERROR_HSM_HARDWARE               = 6,
    /* Already logged in HSM as a privileged user of that type. */
    ENTLIB_ERROR_ALREADY_LOGGED_IN          = 7,
    /* Operation restricted by HSM settings. */
    ENTLIB_ERROR_OPERATION_NOT_ALLOWED      = 8,
    /* Operation failed because the HSM wasn't logged in as a privileged user. */
    ENTLIB_ERROR_HSM_NOT_LOGGED_IN          = 9,
    /* Generic hardware error from the HSM. */
    ENTLIB_ERROR_HARDWARE                   = 10,
    /* The HSM does not recognize the requested command. */
    ENTLIB_ERROR_INVALID_REQUEST            = 11,
    /* The requested functionality is not available because the HSM (partition) is not initialized. */
    ENTLIB_ERROR_DEVICE_NOT_INITIALIZED     = 12,
    /* HSM partition is in use. The handle returned was read/only. */
    ENTLIB_ERROR_PARTITION_IN_USE           = 13,
    /* HSM partition is open in read/write mode elsewhere. */
    ENTLIB_ERROR_SHARING_VIOLATION          = 14,
    /* the HSM returned ERROR_UNINITIALIZED */
    ENTLIB_ERROR_UNINITIALIZED_HSM          = 15,
    ENTLIB_ERROR_CANNOT_UNLOCK_CDROM        = 16,
    ENTLIB_ERROR_OTP_TYPE_NOT_SUPPORTED     = 17,
    /// <summary>
    /// This member lacks the ENTLIB_ERROR_ prefix used by codes 1 to 17, so name-based filtering on
    /// that prefix misses it and code 19.
    /// </summary>
    ENTLIB_INVALID_BACKUP_FILE_OR_PASSWORD  = 18,
    /* Virtual Hardware already exists */
    ENTLIB_VIRTUAL_HSM_ALREADY_EXISTS       = 19,
}
