using System;
using System.Linq;
using System.Threading.Tasks;
using DataAccessLayer;
using Grpc.Core;
using MelnoLix;
using ModelLayer;
using Xunit;

namespace ProxyService.Tests
{
    /// <summary>
    /// The views of the main window as the signed-in operator reads them: a page at a time, with the
    /// session's audit filter.
    /// </summary>
    public class ViewsTests : IClassFixture<ServiceStandIn>
    {
        private static Task SignIn() => SignInTests.SignIn("operator", "operator-pass");

        private static FilterPaged Page(int page, int size) => new FilterPaged(null, new Paged { CurentPage = page, PageSize = size });

        [Fact]
        public async Task AViewGivesThePageAskedForWithTheCountOfItsCurrentRows()
        {
            await SignIn();
            var first = await DataSetPager.Service.GetPhysicalPersonViewPaged(Page(1, 5));
            var second = await DataSetPager.Service.GetPhysicalPersonViewPaged(Page(2, 5));

            Assert.Equal(9, first.TotalRow);
            Assert.Equal(new long[] { 1, 2, 3, 5, 6 }, first.Rows.Select(r => r.Id));
            Assert.Equal(new long[] { 7, 9, 10, 12 }, second.Rows.Select(r => r.Id));
            Assert.Equal("Коваленко", first.Rows[1].LastName);
        }

        [Fact]
        public async Task TheAuditFilterOfTheSessionChoosesCurrentAndDeletedRowsAsAtItsTime()
        {
            await SignIn();
            // organisations 1-3 are current, 4 was created on 2024-04-20 and deleted on 2024-07-15
            var cases = new (string ActualOn, bool Actual, bool Deleted, string Ids)[]
            {
                (null, true, false, "1,2,3"), (null, false, true, "4"), (null, true, true, "1,2,3,4"),
                ("2024-03-01", true, true, "1,2"), ("2024-05-01", true, false, "1,2,3,4"), ("2024-05-01", false, true, ""), ("2024-08-01", false, true, "4"),
            };
            Assert.Equal("1,2,3", string.Join(",", (await DataSetPager.Service.GetOrganizationViewPaged(Page(1, 10))).Rows.Select(r => r.Id)));
            foreach (var c in cases)
            {
                await DataSetPager.Service.SetAuditEntityViewFilter(new AuditEntityViewFilter
                {
                    ActualOn = c.ActualOn == null ? (DateTime?)null : DateTime.Parse(c.ActualOn), IncludeActual = c.Actual, IncludeDeleted = c.Deleted,
                });
                var page = await DataSetPager.Service.GetOrganizationViewPaged(Page(1, 10));
                Assert.Equal(c.Ids, string.Join(",", page.Rows?.Select(r => r.Id) ?? new long[0]));
                Assert.Equal(page.Rows?.Length ?? 0, page.TotalRow);
            }
        }

        [Fact]
        public async Task AViewAskedWithAFilterAnswersUnimplemented()
        {
            var ex = await Assert.ThrowsAsync<RpcException>(async () =>
                await DataSetPager.Service.GetOperatorViewPaged(new FilterPaged(new Filter { WhereClause = "Login = 'operator'" }, new Paged { CurentPage = 1, PageSize = 10 })));

            Assert.Equal(StatusCode.Unimplemented, ex.StatusCode);
        }
    }
}
