/*
 * Event kinds for record changes, logon outcomes and mail sending, plus All at 0.
 */
namespace ModelLayer
{
    public enum EventType
    {
        All = 0,
        Added = 1,
        Updated = 2,
        Deleted = 3,
        LogonSuccessful = 4,
        LogonFailed = 5,
        LogonDisabled = 6,
        MailSent = 7
    }
}
