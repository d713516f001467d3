/*
 * Key device states, with Active as 0 and so the default.
 */
namespace ModelLayer
{
    public enum KeyDeviceStateType
    {
        Active = 0,
        Blocked = 1,
        Revoked = 2
    }
}
