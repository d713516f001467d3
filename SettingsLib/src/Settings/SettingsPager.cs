namespace SettingsLib.Settings
{
    /// <summary>
    /// Налаштування посторінкового відображення та пошуку
    /// </summary>
    public interface SettingsPager : SettingsBase
    {
        /// <summary>
        /// Кількість записів на сторінку
        /// </summary>
        int PageSize { get; set; }
        
        /// <summary>
        /// Код мови
        /// </summary>
        int LanguageLCID { get; set; }

        /// <summary>
        /// Чи перевіряти оновлення програми під час її запуску
        /// </summary>
        bool UpdateOnAppStart { get; set; }

        /// <summary>
        /// Політика співставлення назв під час пошуку
        /// </summary>
        NamesMatchingMode DefNamesMatchingMode { get; set; }
        
        /// <summary>
        /// Чи необхідно видаляти початкові та кінцеві пробіли із запиту у полях пошуку
        /// </summary>
        bool ApplySearchPatternTrim { get; set; }
    }

    /// <summary>
    /// Політика співставлення назв під час пошуку
    /// </summary>
    public enum NamesMatchingMode : byte
    {
        /// <summary>
        /// Назва повністю співпадає
        /// </summary>
        ExactMatch,
        /// <summary>
        /// Назва починається на вказану послідовність
        /// </summary>
        StartsWith,
        /// <summary>
        /// Назва містить вказану послідовність
        /// </summary>
        Contains
    }
}
