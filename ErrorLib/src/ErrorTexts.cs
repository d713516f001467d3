/*
 * Turns error codes, facility codes and severities into Ukrainian texts for the user.
 * ExceptionForm puts the three Describe results into its title and message, and NorleRaException
 * builds its message from Format.
 */
namespace ErrorLib
{
    /// <summary>
    /// Тексти для користувача: опис коду помилки, назва частини програми та серйозності
    /// </summary>
    internal static class ErrorTexts
    {
        public static string Describe(NorleRaErrorCode code)
        {
            switch (code)
            {
                case NorleRaErrorCode.Unexpected: return "Непередбачена помилка.";
                case NorleRaErrorCode.DataServiceIsNotResponded: return "Сервіс даних не відповідає. Перевірте адресу сервісу та з'єднання з мережею.";
                case NorleRaErrorCode.ServiceErrorDuringLogin: return "Сервіс повідомив про помилку під час входу до програми.";
                case NorleRaErrorCode.UnhandledRuntimeExceptionDuringLogin: return "Під час роботи програми сталася необроблена помилка.";
                // Every declared code has a case, so this branch is taken only for a number cast
                // to the enum; ToString then yields its digits, e.g. "7".
                default: return code.ToString();
            }
        }

        public static string Describe(NorleRaFacilityCode facility)
        {
            switch (facility)
            {
                case NorleRaFacilityCode.None: return "не вказано";
                case NorleRaFacilityCode.NorleRa: return "операції PKI";
                case NorleRaFacilityCode.CRMClient: return "клієнт CRM";
                case NorleRaFacilityCode.CRMClientUIThread: return "клієнт CRM, інтерфейс";
                case NorleRaFacilityCode.CRMClientAppDomain: return "клієнт CRM, фоновий потік";
                default: return facility.ToString();
            }
        }

        public static string Describe(NorleRaSeverity severity)
        {
            switch (severity)
            {
                case NorleRaSeverity.Error: return "Помилка";
                // Error is the only declared severity, so any other value comes only from a cast
                // and is shown as its number.
                default: return severity.ToString();
            }
        }

        /// <summary>
        /// Повідомлення з опису коду та частини програми, напр.
        /// "Непередбачена помилка. (операції PKI; NorleRa/Unexpected)"
        /// </summary>
        public static string Format(NorleRaFacilityCode facility, NorleRaErrorCode code)
        {
            // The user text comes first, then in parentheses the facility text and the raw enum
            // names, e.g. CRMClient with DataServiceIsNotResponded ends in "(клієнт CRM;
            // CRMClient/DataServiceIsNotResponded)".
            return string.Format("{0} ({1}; {2}/{3})", Describe(code), Describe(facility), facility, code);
        }
    }
}
