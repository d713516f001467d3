using SettingsLib.Settings;

namespace BaseLib.ImportWzrd
{
    /// <summary>
    /// Налаштування майстра імпорту
    /// </summary>
    public interface ImportWizardSettings : SettingsBase
    {
        /// <summary>
        /// Тека, з якої востаннє імпортувались персональні дані
        /// </summary>
        string LastUsedPersonalDataDirectory { get; set; }
    }
}
