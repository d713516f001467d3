using System;

namespace ErrorLib
{
    /// <summary>
    /// Помилка програми з кодом частини програми та кодом помилки; повідомлення складається з них
    /// </summary>
    public class NorleRaException : Exception
    {
        public NorleRaException(NorleRaFacilityCode facility, NorleRaErrorCode code, Exception innerException)
            : base(ErrorTexts.Format(facility, code), innerException)
        {
        }
    }
}
