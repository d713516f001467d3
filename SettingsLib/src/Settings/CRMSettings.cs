namespace SettingsLib.Settings
{
    /// <summary>
    /// Налаштування оновлення програми
    /// </summary>
    public interface CRMSettings : SettingsBase
    {
        /// <summary>
        /// Адреса для отримання оновлень
        /// </summary>
        string UpdateURL { get; set; }
    }
}
