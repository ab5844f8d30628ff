using Reporting.Services;
using System.Linq;
using Xunit;

namespace Reporting.Tests
{
    // Against the sample database that stubs/start-mariadb.sh creates.
    public class ServiceTests
    {
        [Fact]
        public void BuildsAndCachesTheReportsMenu()
        {
            var service = new ReportManagementService();

            var menu = service.GetReportsForMenu(true);

            Assert.Equal(new[] { "1 R01_CaseList R01 CaseList parent 1 category 1 type 1 rpt_CaseList tbl_SampleCase", "2 R02_MediatorWorkload R02 MediatorWorkload parent 2 category 2 type 2 rpt_MediatorWorkload tbl_SampleMediator" },
                menu.OrderBy(m => m.ReportDefinitionID).Select(m => $"{m.ReportDefinitionID} {m.ReportDefinitionName} {m.ReferenceNumber} {m.ReportName} parent {m.ReportParentId} "
                    + $"category {m.ReportCategoryID} type {m.ReportTypeID} {m.StoredProcedureName} {m.ReportTableName}"));
            Assert.Equal("Number of cases of each mediator", menu.Single(m => m.ReportDefinitionID == 2).PurposeDesc);
            Assert.Same(menu, service.GetReportsForMenu());
            var rebuilt = service.GetReportsForMenu(true);
            Assert.NotSame(menu, rebuilt);
            Assert.Equal(menu.Count, rebuilt.Count);
        }
    }
}
