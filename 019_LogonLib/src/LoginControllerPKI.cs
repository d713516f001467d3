using System;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using CustLib;
using CustLib.PKISettings;
using ProxyService;
using SettingsLib.Settings;

namespace LogonLib
{
    /// <summary>
    /// Вхід оператора за ключовим контейнером: вікно входу, взаємна автентифікація з сервісом,
    /// вихід.
    /// </summary>
    public class LoginControllerPKI
    {
        private readonly LoginSettings _loginSettings;
        private readonly CipherPKICfg _pkiSettings;
        private readonly SettingsDataBase _dataBaseSettings;

        /// <summary>
        /// Оператор натиснув у вікні входу "Налаштування"; sender — вікно входу
        /// </summary>
        public event EventHandler OnApplicationConfigRequest;

        public LoginControllerPKI(LoginSettings loginSettings, CipherPKICfg pkiSettings, SettingsDataBase dataBaseSettings)
        {
            _loginSettings = loginSettings;
            _pkiSettings = pkiSettings;
            _dataBaseSettings = dataBaseSettings;
        }

        /// <summary>
        /// Показує вікно входу. Повертає контекст після успішного входу або null, коли оператор
        /// відмовився. Помилка входу (сервіс, мережа) виходить звідси до того, хто викликав.
        /// </summary>
        public LoginContextPKI Login()
        {
            using (var form = new LoginFormPKI(_loginSettings.LastLoginContainer, () => _dataBaseSettings.DataBaseServiceUrl, Accept))
            {
                form.ConfigRequest += (sender, e) => OnApplicationConfigRequest?.Invoke(sender, e);
                form.ShowDialog();
                if (form.Error != null)
                    ExceptionDispatchInfo.Capture(form.Error).Throw();
                return form.LoginContext;
            }
        }

        /// <summary>
        /// Закриває сесію на сервісі
        /// </summary>
        public void Logout(LoginContextPKI context)
        {
            DataSetPager.Service.CloseUserSession().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Кнопка "Увійти": запам'ятовує контейнер і входить; null залишає вікно відкритим
        /// </summary>
        private LoginContextPKI Accept(LoginFormPKI form)
        {
            _loginSettings.LastLoginContainer = form.ContainerPath;
            _loginSettings.Save();
            return SignIn(form.ContainerPath, form.ContainerPassword, form.OperatorPassword);
        }

        /// <summary>
        /// НАСТУПНИЙ ЕТАП: взаємна автентифікація (MutualAuthLib.AuthClient, кроки 1 і 2 проти
        /// AuthServerStep1/2) з контейнером і налаштуваннями PKI, потім читання поточного
        /// оператора. Поки що лише повідомляє, що вхід недоступний, і повертає null.
        /// </summary>
        private LoginContextPKI SignIn(string containerPath, string containerPassword, string operatorPassword)
        {
            MessageBox.Show("Вхід до сервісу ще не реалізовано в цій версії програми.", "Вхід",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            return null;
        }
    }
}
