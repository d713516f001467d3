using SettingsLib.Settings;

namespace CustLib.PKISettings
{
    /// <summary>
    /// Налаштування доступу до бази сертифікатів ЦС та до сервісу CaaS; заповнюються з сервісу
    /// (PkiCipherCfg.LoadSettingsFromService)
    /// </summary>
    public interface CipherPKICfg : SettingsBase
    {
        /// <summary>
        /// Шлях до бази сертифікатів
        /// </summary>
        string CipherPKIPathDB { get; set; }

        /// <summary>
        /// Сервер бази сертифікатів
        /// </summary>
        string CipherPKIServerHost { get; set; }

        /// <summary>
        /// Ім'я користувача бази сертифікатів
        /// </summary>
        string CipherPKIDataBaseLogin { get; set; }

        /// <summary>
        /// Пароль користувача бази сертифікатів
        /// </summary>
        string CipherPKIDataBasePassword { get; set; }

        /// <summary>
        /// Ідентифікатор ЦС у сервісі CaaS
        /// </summary>
        string CipherCaaSCaId { get; set; }

        /// <summary>
        /// Адреса сервісу CaaS
        /// </summary>
        string CipherCaaSBaseAddress { get; set; }

        /// <summary>
        /// Токен доступу до сервісу CaaS
        /// </summary>
        string CipherCaaSAccessToken { get; set; }

        /// <summary>
        /// E-mail сертифіката сервісу, з яким клієнт погоджується на взаємну автентифікацію
        /// (те саме налаштування, що й LoginSettings.AuthCertEmail)
        /// </summary>
        string AuthCertEmail { get; set; }
    }
}
