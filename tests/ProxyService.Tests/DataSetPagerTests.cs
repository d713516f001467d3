using System.IO;
using System.Threading.Tasks;
using DataAccessLayer;
using Grpc.Core;
using Xunit;

namespace ProxyService.Tests
{
    public class DataSetPagerTests : IClassFixture<ServiceStandIn>
    {
        [Fact]
        public async Task ServiceGivesThePkiSettingsWithTheCaDatabaseAndUpdateLocation()
        {
            var cfg = await DataSetPager.Service.GetPKIConfiguration();

            Assert.True(File.Exists(cfg["CipherPKIPathDB"]));
            Assert.True(File.Exists(Path.Combine(cfg["UpdateURL"], "update.txt")));
            Assert.Equal("127.0.0.1", cfg["CipherPKIServerHost"]);
        }

        [Fact]
        public async Task AnOperationTheServiceDoesNotServeAnswersUnimplemented()
        {
            var ex = await Assert.ThrowsAsync<RpcException>(async () => await DataSetPager.Service.GetBloodGroups());

            Assert.Equal(StatusCode.Unimplemented, ex.StatusCode);
            Assert.Equal(WSErrorCode.None, WSErrorDecoder.ExtractCode(ex));
        }

        [Fact]
        public async Task ACallWithoutSessionDecodesAsSessionExpired()
        {
            var ex = await Assert.ThrowsAsync<RpcException>(async () => await DataSetPager.Service.SetAuditEntityViewFilter(new AuditEntityViewFilter()));

            Assert.Equal(WSErrorCode.SessionExpired, WSErrorDecoder.ExtractCode(ex));
        }
    }
}
