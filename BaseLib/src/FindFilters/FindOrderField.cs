using SettingsLib.Settings;

namespace BaseLib.FindFilters
{
    /// <summary>
    /// Поле пошуку і впорядкування у переглядах. Статичні властивості — параметри пошуку з
    /// налаштувань, спільні для всіх переглядів.
    /// </summary>
    public class FindOrderField
    {
        /// <summary>
        /// Політика співставлення назв під час пошуку
        /// </summary>
        public static NamesMatchingMode DefaultMatchingMode { get; set; }

        /// <summary>
        /// Чи видаляти початкові та кінцеві пробіли із запиту
        /// </summary>
        public static bool ApplyPatternTrim { get; set; }
    }
}
