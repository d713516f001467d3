using SettingsLib.Settings;

namespace CustLib
{
    /// <summary>
    /// Налаштування входу до програми
    /// </summary>
    public interface LoginSettings : SettingsBase
    {
        /// <summary>
        /// Ім'я користувача останнього входу
        /// </summary>
        string LastLoginName { get; set; }

        /// <summary>
        /// Ключовий контейнер останнього входу
        /// </summary>
        string LastLoginContainer { get; set; }

        /// <summary>
        /// E-mail сертифіката сервера, з яким дозволено автентифікацію
        /// </summary>
        string AuthCertEmail { get; set; }
    }
}
