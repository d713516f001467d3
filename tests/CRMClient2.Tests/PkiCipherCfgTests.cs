/*
 * Checks that PkiCipherCfg.LoadSettingsFromService fills a settings object with what the service
 * at the given address provides and leaves alone a value it does not send. TestSettings implements
 * both settings interfaces with plain properties and a Save that does nothing. Because of that,
 * nothing reaches the program's stored settings, and one object can be passed for both parameters.
 */
using System.IO;
using CustLib.PKI;
using CustLib.PKISettings;
using SettingsLib.Settings;
using Xunit;

namespace CRMClient2.Tests
{
    public class PkiCipherCfgTests : IClassFixture<ServiceStandIn>
    {
        private readonly ServiceStandIn _service;
        public PkiCipherCfgTests(ServiceStandIn service) { _service = service; }

        private class TestSettings : CipherPKICfg, CRMSettings
        {
            public string CipherPKIPathDB { get; set; }
            public string CipherPKIServerHost { get; set; }
            public string CipherPKIDataBaseLogin { get; set; }
            public string CipherPKIDataBasePassword { get; set; }
            public string CipherCaaSCaId { get; set; }
            public string CipherCaaSBaseAddress { get; set; }
            public string CipherCaaSAccessToken { get; set; }
            public string AuthCertEmail { get; set; }
            public string UpdateURL { get; set; }
            public void Save() { }
        }

        [Fact]
        public void LoadSettingsFromService_FillsProvidedSettingsAndKeepsTheRest()
        {
            // Only the CaaS CA id is preset, and the last assert shows that loading keeps it.
            var settings = new TestSettings { CipherCaaSCaId = "ca-1" };

            PkiCipherCfg.LoadSettingsFromService(_service.Url, settings, settings);

            // The database path must point to a file that exists. The update URL must be a folder
            // that holds update.txt.
            Assert.True(File.Exists(settings.CipherPKIPathDB));
            Assert.Equal("127.0.0.1", settings.CipherPKIServerHost);
            Assert.Equal("crm", settings.CipherPKIDataBaseLogin);
            Assert.Equal("crm-db-pwd", settings.CipherPKIDataBasePassword);
            Assert.Equal("crm-service@crm.example", settings.AuthCertEmail);
            Assert.True(File.Exists(Path.Combine(settings.UpdateURL, "update.txt")));
            Assert.Equal("ca-1", settings.CipherCaaSCaId);
        }
    }
}
