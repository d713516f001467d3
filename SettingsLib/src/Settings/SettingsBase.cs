namespace SettingsLib.Settings
{
    /// <summary>
    /// Базові налаштування додатку. Сама дія "збереження" і завантаження
    /// повністю переходить до класу-нащадка
    /// </summary>
    public interface SettingsBase
    {
        /// <summary>
        /// Each implementation decides where and how the values are stored.
        /// </summary>
        void Save();
    }

}
