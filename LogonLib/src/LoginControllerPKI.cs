using System;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using BaseLib;
using CustLib;
using CustLib.PKISettings;
using Grpc.Core;
using MelnoLix;
using ModelLayer;
using MutualAuthLib;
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
        /// відмовився. Відмову сервісу або ключового контейнера вікно показує і лишається відкритим;
        /// інша помилка входу (сервіс недоступний, мережа) виходить звідси до того, хто викликав.
        /// </summary>
        public LoginContextPKI Login()
        {
            // The main window of a signed-in operator closed without a relogin request (File >
            // Exit): Program's loop ends here instead of asking for the sign-in again
            var storage = VolatileStorage.Instance;
            if (storage != null && storage.LoginContext != null && !storage.IsReloginRequired)
                return null;

            using (var form = new LoginFormPKI(_loginSettings.LastLoginContainer, () => _dataBaseSettings.DataBaseServiceUrl, Accept))
            {
                form.ConfigRequest += (sender, e) => OnApplicationConfigRequest?.Invoke(sender, e);
                form.ShowDialog();
                if (form.Error != null)
                    ExceptionDispatchInfo.Capture(form.Error).Throw();
                // Given up: no relogin stays pending, so Program's loop ends
                if (form.LoginContext == null && storage != null)
                    storage.IsReloginRequired = false;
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
            form.ShowRefusal(null);
            try
            {
                // The exchange runs off the window's thread, so no await in it waits for this thread
                return Task.Run(() => SignIn(form.ContainerPath, form.ContainerPassword, form.OperatorPassword))
                    .GetAwaiter().GetResult();
            }
            catch (RpcException ex) when (ex.StatusCode != StatusCode.Unavailable
                && WSErrorDecoder.ExtractCode(ex) != WSErrorCode.ServiceNotAvailable)
            {
                form.ShowRefusal(ex.Status.Detail);
            }
            catch (AuthException ex)
            {
                form.ShowRefusal(RefusalText(ex));
            }
            catch (ContainerException ex)
            {
                form.ShowRefusal(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Взаємна автентифікація з сервісом (MutualAuthLib.AuthClient, кроки 1 і 2 проти
        /// AuthServerStep1/2) ключовим контейнером і паролем оператора, потім читання поточного
        /// оператора сесії та його ролі
        /// </summary>
        private async Task<LoginContextPKI> SignIn(string containerPath, string containerPassword, string operatorPassword)
        {
            var initializationParams = new InitializationParams
            {
                PKICtx = containerPath,
                PKICtxPassword = containerPassword,
                OneStepTimeout = OneStepTimeout,
                CAParams = new CAConnectionParams
                {
                    CertDBPath = _pkiSettings.CipherPKIPathDB,
                    CertDBServer = _pkiSettings.CipherPKIServerHost,
                    DBLogin = _pkiSettings.CipherPKIDataBaseLogin,
                    DBPassword = _pkiSettings.CipherPKIDataBasePassword,
                    CaId = _pkiSettings.CipherCaaSCaId,
                    CipherCaaSBaseAddress = _pkiSettings.CipherCaaSBaseAddress,
                    CipherCaaSAccessToken = _pkiSettings.CipherCaaSAccessToken
                }
            };
            IMelnoLix service = DataSetPager.Service;
            IMelnoLix.ServerStep2Reply step2Reply;
            using (var authClient = new AuthClient(initializationParams, _loginSettings.AuthCertEmail))
            {
                byte[] clientStep1Data;
                try
                {
                    clientStep1Data = await authClient.Step1().ConfigureAwait(false);
                }
                catch (AuthException ex)
                {
                    // Step 1 only reads the container's certificate
                    throw new ContainerException(ex);
                }
                var step1Reply = await service.AuthServerStep1(clientStep1Data).ConfigureAwait(false);
                var clientStep2Data = await authClient.Step2(step1Reply.ServerStep1Data, operatorPassword).ConfigureAwait(false);
                step2Reply = await service.AuthServerStep2(clientStep2Data).ConfigureAwait(false);
            }

            var current = await service.GetCurrentOperatorId().ConfigureAwait(false);
            Operator currentOperator = await service.GetOperatorById(current.Id.Value).ConfigureAwait(false);
            return new LoginContextPKI(currentOperator, FirstGrantedRole(currentOperator.GrantedRoles), containerPath)
            {
                PwdChangeOnly = step2Reply.PwdChangeOnly,
                PwdWasReset = step2Reply.PwdWasReset
            };
        }

        /// <summary>
        /// Час, який може тривати кожен крок обміну з сервісом
        /// </summary>
        private static readonly TimeSpan OneStepTimeout = TimeSpan.FromMinutes(1);

        /// <summary>
        /// Роль сесії: перша з наданих оператору (GrantedRoles — біт (OpRole - 1) на кожну роль)
        /// </summary>
        private static OpRole FirstGrantedRole(long grantedRoles)
        {
            for (int bit = 0; bit < 63; bit++)
                if ((grantedRoles & (1L << bit)) != 0)
                    return (OpRole)(bit + 1);
            return default(OpRole);
        }

        /// <summary>
        /// Причина відмови входу для вікна
        /// </summary>
        private static string RefusalText(AuthException ex)
        {
            if (ex is ServerCertNotFoundException)
                return "Сертифікат сервісу не знайдено в базі сертифікатів ЦС.";
            if (ex is ServerCertInvalidException)
                return "Сертифікат сервісу не дозволено для входу: його e-mail, профіль або статус не той, що очікується.";
            if (ex is TimeDisparityException)
                return "Час комп'ютера відрізняється від часу сервісу.";
            return "Взаємну автентифікацію з сервісом не виконано.";
        }

        /// <summary>
        /// Ключовий контейнер не вдалося прочитати (крок 1)
        /// </summary>
        private class ContainerException : Exception
        {
            public ContainerException(AuthException inner)
                : base("Ключовий контейнер не відкрито: перевірте файл контейнера та його пароль.", inner) { }
        }
    }
}
