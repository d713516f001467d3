using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Grpc.Core;
using MelnoLix;
using ModelLayer;
using MutualAuthLib;
using Xunit;

// Each test class starts its own service and points the one DataSetPager at it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProxyService.Tests
{
    /// <summary>
    /// Sign-in with the operators of stubs/pki (MutualAuthLib.AuthClient against the service), the
    /// session it opens, the operator's password change and the admin operations.
    /// </summary>
    public class SignInTests : IClassFixture<ServiceStandIn>
    {
        private static readonly string Pki = Path.Combine(AppContext.BaseDirectory, "pki");

        /// <summary>
        /// Steps 1 and 2 with the container NAME.p12 (password NAME-pwd) and the operator's password.
        /// </summary>
        internal static async Task<IMelnoLix.ServerStep2Reply> SignIn(string name, string password)
        {
            var parameters = new InitializationParams
            {
                PKICtx = Path.Combine(Pki, name + ".p12"), PKICtxPassword = name + "-pwd", OneStepTimeout = TimeSpan.FromMinutes(1),
                CAParams = new CAConnectionParams { CertDBPath = Path.Combine(Pki, "ca.db"), CertDBServer = "127.0.0.1", DBLogin = "crm", DBPassword = "crm-db-pwd" },
            };
            using (var client = new AuthClient(parameters, "crm-service@crm.example"))
            {
                var step1 = await DataSetPager.Service.AuthServerStep1(await client.Step1());
                return await DataSetPager.Service.AuthServerStep2(await client.Step2(step1.ServerStep1Data, password));
            }
        }

        private static byte[] Hash(string password, byte[] salt) => SHA1.Create().ComputeHash(Encoding.Unicode.GetBytes(password).Concat(salt).ToArray());

        /// <summary>
        /// The change as ChangeUserPasswordEx takes it: the new salted hash, and the command digest
        /// keyed by the current password's hash.
        /// </summary>
        private static async Task ChangePassword(string password, string newPassword)
        {
            var uid = await DataSetPager.Service.GenMyNewPasswordUID();
            var seed = Guid.NewGuid().ToByteArray();
            var newHash = Hash(newPassword, seed);
            var digest = new HMACSHA1(Hash(password, uid.PwdSaltForSign)).ComputeHash(BitConverter.GetBytes(uid.PwdUpdateTS)
                .Concat(BitConverter.GetBytes(uid.PwdUpdatesCtr)).Concat(seed).Concat(newHash).ToArray());
            await DataSetPager.Service.ChangeUserPasswordEx(new IMelnoLix.ChangeUserPasswordExRequest(uid.PwdUpdateTS, seed, newHash, digest));
        }

        internal static async Task AssertSessionExpired()
        {
            var ex = await Assert.ThrowsAsync<RpcException>(async () => await DataSetPager.Service.GetCurrentOperatorId());
            Assert.Equal(WSErrorCode.SessionExpired, WSErrorDecoder.ExtractCode(ex));
        }

        [Fact]
        public async Task TheSignedInOperatorIsTheSessionsUntilItCloses()
        {
            Assert.False((await SignIn("operator", "operator-pass")).PwdChangeOnly);

            var current = await DataSetPager.Service.GetCurrentOperatorId();
            var op = (await DataSetPager.Service.GetOperatorById(current.Id.Value)).Value;
            Assert.Equal("operator", op.Login);
            Assert.False(op.Supervisor);
            Assert.Equal(1L << ((int)OpRole.PKIRegistrator - 1), op.GrantedRoles);
            Assert.Equal(op.CertLinkId, current.CertLinkId);

            await DataSetPager.Service.CloseUserSession();
            await AssertSessionExpired();
        }

        [Fact]
        public async Task AWrongOperatorPasswordIsRefusedAndOpensNoSession()
        {
            var ex = await Assert.ThrowsAsync<RpcException>(() => SignIn("operator", "wrong-pass"));

            Assert.Equal(StatusCode.PermissionDenied, ex.StatusCode);
            Assert.Contains("пароль", ex.Status.Detail);
            await AssertSessionExpired();
        }

        [Fact]
        public async Task AnExpiredPasswordSignsInForAChangeOnly_TheNewPasswordThenSignsIn()
        {
            await SignIn("supervisor", "supervisor-pass");
            var options = await DataSetPager.Service.GetConfigOptions();
            options.PasswordTimeout = 30;   // the seeded supervisor's password is 60 days old, the operator's 10
            await DataSetPager.Service.SetConfigOptions(options);

            Assert.True((await SignIn("supervisor", "supervisor-pass")).PwdChangeOnly);
            await Assert.ThrowsAsync<RpcException>(() => ChangePassword("operator-pass", "new-pass-1"));
            await ChangePassword("supervisor-pass", "new-pass-1");
            Assert.False((await SignIn("supervisor", "new-pass-1")).PwdChangeOnly);

            await ChangePassword("new-pass-1", "supervisor-pass");   // back, for the other tests
            await Assert.ThrowsAsync<RpcException>(() => SignIn("supervisor", "new-pass-1"));
        }

        [Fact]
        public async Task TheAdminOperationsChangeWhatTheNextReadSees()
        {
            var service = DataSetPager.Service;
            await SignIn("supervisor", "supervisor-pass");

            var role = (await service.GetOfficialRoleList()).Last().OfficialRoleId;
            var credential = (await service.GetCredentials()).First().CredentialId.Value;
            await service.EnableCredential(new IMelnoLix.CredentialRequest(role, credential));
            Assert.Contains(credential, await service.GetOfficialRoleCredentials(role));
            await service.DisableCredential(new IMelnoLix.CredentialRequest(role, credential));
            Assert.DoesNotContain(credential, await service.GetOfficialRoleCredentials(role) ?? new int[0]);

            var options = await service.GetConfigOptions();
            options.CertExpirationReminderDays = 30;
            await service.SetConfigOptions(options);
            Assert.Equal(30, (await service.GetConfigOptions()).CertExpirationReminderDays);

            var job = new IMelnoLix.JobId((await service.srvGetVisibleMaintenanceJobs()).First(j => !j.IsRootNode).JobCode);
            var runs = (await service.srvGetMaintenanceJobLog(job)).Length;
            await service.srvEnableMaintenanceJob(new IMelnoLix.srvEnableMaintenanceJobRequest(false, job));
            Assert.False((await service.srvStartMaintenanceJob(job)).Value);
            await service.srvEnableMaintenanceJob(new IMelnoLix.srvEnableMaintenanceJobRequest(true, job));
            Assert.True((await service.srvStartMaintenanceJob(job)).Value);
            var log = await service.srvGetMaintenanceJobLog(job);
            Assert.Equal(runs + 1, log.Length);
            Assert.Equal(1, log[0].RunStatus);
        }
    }

    /// <summary>
    /// On a service of its own: a timeout of 0 minutes leaves every session idle too long.
    /// </summary>
    public class SessionTimeoutTests : IClassFixture<ServiceStandIn>
    {
        [Fact]
        public async Task ASessionIdleLongerThanTheTimeoutExpires()
        {
            await SignInTests.SignIn("supervisor", "supervisor-pass");
            var options = await DataSetPager.Service.GetConfigOptions();
            options.SessionTimeout = 0;
            await DataSetPager.Service.SetConfigOptions(options);
            await Task.Delay(50);
            await SignInTests.AssertSessionExpired();
        }
    }
}
