/*
 * Exercises the report repository and ReportManagementService against the sample database: listing
 * definitions with their category and type, gathering a report's column and filter descriptions,
 * reading dropdown values for a filter link, and building and caching the menu. It also checks
 * AutoMapper mappings from the admin view models onto the register entities, which rely on the
 * service constructor having set up the static Mapper configuration first.
 */
using AutoMapper;
using MediationPortal.RegisterData;
using Reporting.Models.Reports;
using Reporting.Repositories;
using Reporting.Services;
using System;
using System.Linq;
using Xunit;

namespace Reporting.Tests
{
    // Against the sample database that stubs/start-mariadb.sh creates.
    public class ServiceTests
    {
        [Fact]
        public void ListsTheDefinitionsWithTheirCategoryAndType()
        {
            // The repository's order is not relied on; sorting by id fixes it for the comparison.
            var definitions = new ReportDefinitionRepository().GetAllReportDefinitions().OrderBy(d => d.ReportDefintionId).ToList();

            // Each definition carries nested category and type objects holding their own ids and
            // descriptions, not just the ids.
            Assert.Equal(new[] { "1 R01 CaseList|1 Casework|1 Table One row a record", "2 R02 MediatorWorkload|2 Management|2 Summary One row a group" },
                definitions.Select(d => $"{d.ReportDefintionId} {d.ReferenceNumber} {d.ReportName}|{d.ReportCategory.ReportCategoryId} {d.ReportCategory.ReportCategoryDescription}|"
                    + $"{d.ReportType.ReportTypeID} {d.ReportType.ReportTypeName} {d.ReportType.ReportTypeDescription}"));
            Assert.Equal("Cases with their opening date, fee and mediator", definitions[0].PurposeDesc);
        }

        [Fact]
        public void GivesAReportsInformation()
        {
            var information = new ReportManagementService().GetAddInformationForReport(1);

            Assert.Equal("CaseList", information.ReportName);
            Assert.Equal("Cases with their opening date, fee and mediator", information.ReportDescription);
            // Columns and filters are sorted as strings before comparing, since the order the
            // service returns them in is not asserted.
            Assert.Equal(new[] { "Case: Reference of the case", "Closed: Date the case was closed", "Fee: Fee agreed, if any", "Mediator: Mediator of the case", "Opened: Date the case was opened" },
                information.ReportColumns.Select(c => c.ColumnName + ": " + c.ColumnDescription).OrderBy(s => s));
            Assert.Equal(new[] { "Mediator name: Cases of this mediator only", "Opened from: Cases opened on or after this date" },
                information.ReportFilters.Select(f => f.FilterTitleName + ": " + f.FilterDescription).OrderBy(s => s));
        }

        [Fact]
        public void GivesTheDropdownValuesOfAFilterLink()
        {
            // The argument is the id of a filter link; the values come back with the mediators'
            // names as Text and their GUIDs as Value.
            var values = new ReportManagementService().GetDropdownFilterValues(3);

            Assert.Equal(new[] { "Alice Brown 0f8fad5b-d9cb-469f-a165-70867728950e", "Bob Green 7c9e6679-7425-40de-944b-e07fc1f90ae7" },
                values.Select(v => v.Text + " " + v.Value));
        }

        [Fact]
        public void BuildsAndCachesTheReportsMenu()
        {
            var service = new ReportManagementService();

            // Passing true forces the menu to be rebuilt, so a menu cached by an earlier test is
            // not reused.
            var menu = service.GetReportsForMenu(true);

            // ReportDefinitionName joins reference and name with an underscore, e.g. R01 and
            // CaseList give R01_CaseList; in this data each entry's parent id equals its own id.
            Assert.Equal(new[] { "1 R01_CaseList R01 CaseList parent 1 category 1 type 1 rpt_CaseList tbl_SampleCase", "2 R02_MediatorWorkload R02 MediatorWorkload parent 2 category 2 type 2 rpt_MediatorWorkload tbl_SampleMediator" },
                menu.OrderBy(m => m.ReportDefinitionID).Select(m => $"{m.ReportDefinitionID} {m.ReportDefinitionName} {m.ReferenceNumber} {m.ReportName} parent {m.ReportParentId} "
                    + $"category {m.ReportCategoryID} type {m.ReportTypeID} {m.StoredProcedureName} {m.ReportTableName}"));
            Assert.Equal("Number of cases of each mediator", menu.Single(m => m.ReportDefinitionID == 2).PurposeDesc);
            // Without the flag the cached list instance itself is returned.
            Assert.Same(menu, service.GetReportsForMenu());
            var rebuilt = service.GetReportsForMenu(true);
            // A forced rebuild yields a new list holding the same number of entries.
            Assert.NotSame(menu, rebuilt);
            Assert.Equal(menu.Count, rebuilt.Count);
        }

        [Fact]
        public void MapsTheAdminViewModelsOntoEntities()
        {
            // Constructed only for its side effect of setting up the static Mapper configuration
            // the calls below use.
            new ReportManagementService();
            var filter = new ReportFilterVM
            {
                ReportFilterID = 3, ReportDefinitionId = 2, ReportDefinitionToReportFilterId = 7, FilterName = "Mediator", FilterTitleName = "Mediator",
                FilterParameterName = "MediatorID", TableName = "tbl_SampleMediator", IdColumnName = "ID", StoredProcedureFilterName = "@MediatorID",
                FilterType = "System.Guid", FilterOrderNumber = 1, SpecificSQLStatement = "SELECT 1", IsHidden = true, FilterDescription = "Whose cases"
            };
            var column = new ReportColumnVM { ColumnID = 0, ReportDefinitionId = 2, ReportDefinitionToColumnId = 0, ColumnName = "Cases", ClassPropertyName = "Cases", ColumnOrderNumber = 2, IsHidden = true };

            // One filter view model maps onto two entities: the filter itself and its link to a
            // report.
            var reportFilter = Mapper.Map<tbl_ReportFilters>(filter);
            var link = Mapper.Map<tbl_ReportDefinitionToReportFilterId>(filter);
            // Mapping into an existing instance keeps ID 9 because ColumnID is 0, takes Hidden
            // from IsHidden, clears Format, resets DoSum to false and sets Sortable, Groupable and
            // Filterable to true.
            var existingColumn = Mapper.Map(column, new tbl_ReportDefinitionColumns { ID = 9, Format = "N2", DoSum = true });
            // The link keeps its ID 4 since ReportDefinitionToColumnId is 0, takes
            // ReportDefinitionID 2, and ColumnID stays 0.
            var columnLink = Mapper.Map(column, new tbl_ReportDefinitionToColumnId { ID = 4 });
            var definition = Mapper.Map<tbl_ReportDefinition>(new ReportDefinitionVM
            {
                ReportDefinitionID = 5, ReferenceNumber = "R05", ReportName = "New", ReportCategoryID = 2, ReportTypeID = 2,
                PurposeDesc = "Why", StoredProcedureName = "rpt_New", ReportTableName = "tbl_New"
            });

            // ValueColumnName, which the view model does not set, comes out as Name.
            Assert.Equal("3 Mediator Mediator MediatorID tbl_SampleMediator ID Name", $"{reportFilter.ReportFilterID} {reportFilter.FilterName} {reportFilter.FilterTitleName} "
                + $"{reportFilter.FilterParameterName} {reportFilter.TableName} {reportFilter.IdColumnName} {reportFilter.ValueColumnName}");
            // The link's ID comes from ReportDefinitionToReportFilterId 7, and FilterOrderNumber 1
            // and IsHidden true pass through unchanged.
            Assert.Equal("7 2 3 @MediatorID System.Guid 1 SELECT 1 True Whose cases", $"{link.ID} {link.ReportDefinitionID} {link.ReportFilterID} {link.StoredProcedureFilterName} "
                + $"{link.FilterType} {link.FilterOrderNumber} {link.SpecificSQLStatement} {link.IsHidden} {link.FilterDescription}");
            Assert.Equal("9 Cases Cases True 2 [] True True True False False", $"{existingColumn.ID} {existingColumn.ColumnName} {existingColumn.ClassPropertyName} {existingColumn.Hidden} "
                + $"{existingColumn.ColumnOrderNumber} [{existingColumn.Format}] {existingColumn.Sortable} {existingColumn.Groupable} {existingColumn.Filterable} {existingColumn.DoSum} {existingColumn.DropdownFilterable}");
            Assert.Equal("4 0 2", $"{columnLink.ID} {columnLink.ColumnID} {columnLink.ReportDefinitionID}");
            // The view model's category and type ids of 2 come out as 1, while the other fields
            // pass through.
            Assert.Equal("R05 New 1 Why 1 rpt_New tbl_New", $"{definition.ReferenceNumber} {definition.ReportName} {definition.ReportCategoryID} {definition.PurposeDesc} "
                + $"{definition.ReportTypeID} {definition.StoredProcedureName} {definition.ReportTableName}");
            // A non-zero ColumnID does replace the target's ID, unlike the 0 used above: 6 in, 6
            // out over the existing 9.
            column.ColumnID = 6;
            Assert.Equal(6, Mapper.Map(column, new tbl_ReportDefinitionColumns { ID = 9 }).ID);
        }
    }
}
