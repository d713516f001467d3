/*
 * Signature check outcomes; Unknown comes first, so it is the default value.
 */
namespace ModelSignProvider;

public enum SignVerifyResultCode
{
    Unknown,
    Valid,
    Invalid,
    Error
}
