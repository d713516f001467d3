namespace SettingsLib.Settings
{
    /// <summary>
    /// Загальний інтерфейс налаштувань бази даних
    /// </summary>
    public interface SettingsDataBase : SettingsBase
    {
        /// <summary>
        /// Адреса на яку надсилаються запити.
        /// </summary>
        string DataBaseServiceUrl { get; set; }
    }
}
