using System;

namespace CipherX509
{
    /// <summary>
    /// Преобразование дат в time_t (секунды от 1970-01-01 UTC).
    /// </summary>
    public static class TimeT
    {
        static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <param name="value">Дата в UTC</param>
        public static uint FromDateTime(DateTime value)
        {
            return (uint)(value - Epoch).TotalSeconds;
        }
    }
}
