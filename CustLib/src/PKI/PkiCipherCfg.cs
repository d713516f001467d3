using System.Collections.Generic;
using CustLib.PKISettings;
using Grpc.Core;
using ProxyService;
using SettingsLib.Settings;

namespace CustLib.PKI
{
    /// <summary>
    /// Налаштування PKI, які видає сервіс CRM
    /// </summary>
    public static class PkiCipherCfg
    {
        /// <summary>
        /// Запитує в сервісу за адресою <paramref name="serviceUrl"/> конфігурацію PKI
        /// (GetPKIConfiguration) і записує її в налаштування PKI та адресу оновлень. Значення, яких
        /// сервіс не надав, залишаються як були; коли сервіс недоступний, залишаються всі, щоб
        /// оператор міг виправити адресу у вікні входу, а інша помилка сервісу виходить до того, хто
        /// викликав. Налаштування не зберігаються (Save робить той, хто викликав).
        /// </summary>
        public static void LoadSettingsFromService(string serviceUrl, CipherPKICfg pkiCfg, CRMSettings crmSettings)
        {
            DataSetPager.ServiceUrl = serviceUrl;
            IDictionary<string, string> cfg;
            try
            {
                // Empty dictionaries arrive from the service as null
                cfg = DataSetPager.Service.GetPKIConfiguration().GetAwaiter().GetResult()
                    ?? new Dictionary<string, string>();
            }
            catch (RpcException ex) when (ex.StatusCode == StatusCode.Unavailable
                || WSErrorDecoder.ExtractCode(ex) == WSErrorCode.ServiceNotAvailable)
            {
                return;
            }

            string value;
            if (cfg.TryGetValue("CipherPKIPathDB", out value)) pkiCfg.CipherPKIPathDB = value;
            if (cfg.TryGetValue("CipherPKIServerHost", out value)) pkiCfg.CipherPKIServerHost = value;
            if (cfg.TryGetValue("CipherPKIDataBaseLogin", out value)) pkiCfg.CipherPKIDataBaseLogin = value;
            if (cfg.TryGetValue("CipherPKIDataBasePassword", out value)) pkiCfg.CipherPKIDataBasePassword = value;
            if (cfg.TryGetValue("CipherCaaSBaseAddress", out value)) pkiCfg.CipherCaaSBaseAddress = value;
            if (cfg.TryGetValue("CipherCaaSAccessToken", out value)) pkiCfg.CipherCaaSAccessToken = value;
            if (cfg.TryGetValue("CipherCaaSCaId", out value)) pkiCfg.CipherCaaSCaId = value;
            if (cfg.TryGetValue("AuthCertEmail", out value)) pkiCfg.AuthCertEmail = value;
            if (cfg.TryGetValue("UpdateURL", out value)) crmSettings.UpdateURL = value;
        }
    }
}
