/*
 * Runs report 1 with no filters, exports it through ExcelGenerator and reads the bytes back as an
 * HSSF workbook. It then checks the "Data" sheet: a bold header row of column titles, followed by
 * one row per report row whose cells hold each value's Convert.ToString text.
 */
using NPOI.HSSF.UserModel;
using Reporting.Helpers;
using Reporting.Models;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Reporting.Tests
{
    public class ExcelGeneratorTests
    {
        [Fact]
        public void ExportsAReportsContentToXls()
        {
            var content = new ReportBase(1, null).GetReportData();

            var workbook = new HSSFWorkbook(new MemoryStream(ExcelGenerator.ExportReportToExcelNPOI(content.ReportHeaders, content.ReportRows)));

            var sheet = workbook.GetSheet("Data");
            var header = sheet.GetRow(0);
            Assert.Equal(new[] { "Case", "Opened", "Fee", "Mediator", "Closed" }, header.Cells.Select(c => c.StringCellValue));
            Assert.All(header.Cells, c => Assert.True(c.CellStyle.GetFont(workbook).IsBold));
            // LastRowNum is zero-based, so 3 means the header plus three data rows.
            Assert.Equal(3, sheet.LastRowNum);
            for (var i = 0; i < 3; i++)
                Assert.Equal(content.ReportRows[i].Values.Select(v => Convert.ToString(v)), sheet.GetRow(i + 1).Cells.Select(c => c.StringCellValue));
            Assert.Equal("C-001", sheet.GetRow(1).GetCell(0).StringCellValue);
        }
    }
}
