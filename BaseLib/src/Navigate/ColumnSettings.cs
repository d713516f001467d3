using SettingsLib.Settings;

namespace BaseLib.Navigate
{
    /// <summary>
    /// Налаштування колонок таблиць переглядів
    /// </summary>
    public interface ColumnSettings : SettingsBase
    {
        ColumnsDefinition ColSettings { get; set; }
    }
}
