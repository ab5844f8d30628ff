/*
 * Checks ReportBase against report 1 of the sample data. It covers how user filters become stored
 * procedure parameters, how the result set is shaped into headers, rows and a typed DataTable, and
 * how hiding a column changes that shape on a rerun.
 */
using Reporting.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

// The services share AutoMapper's static configuration and the menu's cache.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Reporting.Tests
{
    // Against the sample database that stubs/start-mariadb.sh creates.
    public class ReportBaseTests
    {
        [Fact]
        public void RunsTheReportWithTheUsersFilters()
        {
            var report = new ReportBase(1, new Dictionary<string, object>
            {
                ["@FromDate"] = "2026-02-01",
                ["@Mediator"] = "",
                ["@NoSuchFilter"] = "x"
            });

            var content = report.GetReportData();

            // The date text is stored as a DateTime, not as the string given.
            Assert.Equal(new DateTime(2026, 2, 1), report.StoredProcedureParametersWithValues.Get<object>("@FromDate"));
            // Names appear without the '@'; the unknown @NoSuchFilter is dropped, while the empty
            // Mediator value is still kept.
            Assert.Equal(new[] { "FromDate", "Mediator" }, report.StoredProcedureParametersWithValues.ParameterNames);
            Assert.Equal(new[] { "Case|CaseReference", "Opened|OpenedOn", "Fee|Fee", "Mediator|Mediator", "Closed|ClosedOn" },
                content.ReportHeaders.Select(h => h.GetType().GetProperty("Title").GetValue(h) + "|" + h.GetType().GetProperty("Key").GetValue(h)));
            // The NULL fee becomes an empty string, and so does ClosedOn, which the procedure does not return.
            Assert.Equal(2, content.ReportRows.Count);
            // C-001 is absent here but present in the unfiltered run below, so the FromDate filter
            // reached the procedure.
            Assert.Equal(new object[] { "C-002", new DateTime(2026, 3, 2), "", "Bob Green", "" }, content.ReportRows[0].Values);
            Assert.Equal(new object[] { "C-003", new DateTime(2026, 6, 20), 400.50m, "Alice Brown", "" }, content.ReportRows[1].Values);
            Assert.Equal(new[] { "CaseReference", "OpenedOn", "Fee", "Mediator", "ClosedOn" }, content.ReportRows[1].Keys);
            // DataTable columns are named by title rather than property key and typed per column,
            // so Closed is DateTime though every row holds an empty string for it.
            Assert.Equal(new[] { "Case", "Opened", "Fee", "Mediator", "Closed" }, report.ReportDataTable.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] { typeof(string), typeof(DateTime), typeof(decimal), typeof(string), typeof(DateTime) },
                report.ReportDataTable.Columns.Cast<System.Data.DataColumn>().Select(c => c.DataType));

            // A column that is not visible is left out of the headers as it is of the rows.
            report.ReportColumnsMetaData.Single(c => c.ClassPropertyName == "OpenedOn").IsVisible = false;
            // The same instance rebuilds headers and rows from the changed metadata.
            content = report.GetReportData();
            Assert.Equal(new[] { "CaseReference", "Fee", "Mediator", "ClosedOn" }, content.ReportHeaders.Select(h => (string)h.GetType().GetProperty("Key").GetValue(h)));
            Assert.Equal(new[] { "CaseReference", "Fee", "Mediator", "ClosedOn" }, content.ReportRows[1].Keys);
        }

        [Fact]
        public void ADateThatDoesNotParseIsPassedAsGiven()
        {
            // A value that fails to parse as a date is kept as the string instead of raising an
            // error.
            var report = new ReportBase(1, new Dictionary<string, object> { ["@FromDate"] = "not a date" });

            Assert.Equal("not a date", report.StoredProcedureParametersWithValues.Get<object>("@FromDate"));
        }

        [Fact]
        public void WithoutUserFiltersTheProcedureRunsWithNoneSet()
        {
            var report = new ReportBase(1, null);

            // With null filters no parameter set is created at all.
            Assert.Null(report.StoredProcedureParametersWithValues);
            Assert.Equal(new[] { "C-001", "C-002", "C-003" }, report.GetReportData().ReportRows.Select(r => r["CaseReference"]));
        }
    }
}
