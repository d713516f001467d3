using BaseLib.ImportWzrd;
using BaseLib.Navigate;
using DataAccessLayer;
using SettingsLib.Settings;

namespace BaseLib
{
    /// <summary>
    /// Спільне сховище одного запуску програми: налаштування, контекст входу, режим аудиту.
    /// Існує від InitializeAppVolatileStorage до Deinitialize.
    /// </summary>
    public class VolatileStorage
    {
        public static VolatileStorage Instance { get; private set; }

        public SettingsDataBase SettingsDataBase { get; private set; }
        public SettingsPager SettingsPager { get; private set; }
        public ImportWizardSettings ImportWizardSettings { get; private set; }
        public ColumnSettings ColumnSettings { get; private set; }

        private LoginContext _loginContext;

        /// <summary>
        /// Контекст поточної сесії. Нова сесія на сервері починається без фільтра аудиту, тому
        /// збережений фільтр скидається разом зі зміною контексту.
        /// </summary>
        public LoginContext LoginContext
        {
            get { return _loginContext; }
            set
            {
                _loginContext = value;
                AuditEntityViewFilter = null;
            }
        }

        /// <summary>
        /// Головне вікно закрито, щоб увійти знову
        /// </summary>
        public bool IsReloginRequired { get; set; }

        public bool IsAuditMode { get; set; }

        /// <summary>
        /// Фільтр аудиту, переданий серверу; null — без фільтра
        /// </summary>
        public AuditEntityViewFilter AuditEntityViewFilter { get; set; }

        /// <summary>
        /// Запам'ятовує налаштування і спрямовує звернення до сервісу на адресу з налаштувань
        /// </summary>
        public static void InitializeAppVolatileStorage(SettingsDataBase settingsDataBase, SettingsPager settingsPager,
            ImportWizardSettings importWizardSettings, ColumnSettings columnSettings)
        {
            ProxyService.DataSetPager.ServiceUrl = settingsDataBase.DataBaseServiceUrl;
            Instance = new VolatileStorage
            {
                SettingsDataBase = settingsDataBase,
                SettingsPager = settingsPager,
                ImportWizardSettings = importWizardSettings,
                ColumnSettings = columnSettings
            };
        }

        public static void Deinitialize()
        {
            if (Instance == null) return;
            Instance.LoginContext?.Dispose();
            Instance = null;
        }
    }
}
