/*
 * Builds a legacy binary .xls workbook in memory with one sheet, "Data", and returns its bytes.
 * Row 0 holds bold header text read from each header object's Title property. Each dictionary in
 * the rows list then fills the next row, with every value written as text. Column widths are
 * fitted only for reports under 10000 rows.
 */
using NPOI.HSSF.UserModel;
using System.Collections.Generic;
using NPOI.SS.UserModel;
using System.IO;
using System;

namespace Reporting.Helpers {
    /// <summary>
    /// Excel Generator
    /// </summary>
    public static class ExcelGenerator {
        /// <summary>
        /// Export Report To Excel NPOI
        /// </summary>
        /// <param name="ReportHeaders">Report Column Headers</param>
        /// <param name="ReportRows">Report Row Data</param>
        /// <returns>excel file</returns>
        public static byte[] ExportReportToExcelNPOI(List<object> ReportHeaders, List<Dictionary<string,object>> ReportRows) {
            IWorkbook workbook = new HSSFWorkbook();

            ISheet excelSheet = workbook.CreateSheet("Data");

            int rowindex = 0;
            int columnindex = 0;

            // The post-increment makes the header row 0, so data rows start at row 1.
            IRow headerRow = excelSheet.CreateRow(rowindex++);

            var headerFont = workbook.CreateFont();
            headerFont.FontHeightInPoints = 11;
            headerFont.FontName = "Calibri";
            headerFont.Boldweight = (Int16)NPOI.SS.UserModel.FontBoldWeight.Bold;
            foreach (object header in ReportHeaders) {
                ICell headerCell = headerRow.CreateCell(columnindex++);
                // Each header object must expose a public property named exactly "Title"
                // (case-sensitive), whose value must not be null.
                var headerText = header.GetType().GetProperty("Title").GetValue(header, null).ToString();
                headerCell.SetCellValue(headerText);
                headerCell.CellStyle = workbook.CreateCellStyle();
                headerCell.CellStyle.SetFont(headerFont);
            }

            //create rows
            foreach (dynamic row in ReportRows) {
                int cellid = 0;

                IRow dataRow = excelSheet.CreateRow(rowindex++);

                // Enumerating the dictionary yields key-value pairs, and reflection reads each
                // pair's Value. Cells go by position in enumeration order, not matched to header
                // titles, and a null value becomes an empty string.
                foreach (object entry in row) {
                    var cellValue = Convert.ToString(entry.GetType().GetProperty("Value").GetValue(entry, null));

                    dataRow.CreateCell(cellid).SetCellValue(cellValue);
                    cellid++;
                }
            }

            // Auto-sizing measures every cell in a column, so it is skipped at 10000 rows or more.
            if (ReportRows.Count < 10000) {
                // Row 0 is the header row, so its cell count sets how many columns are sized.
                for (var i = 0; i <= excelSheet.GetRow(0).PhysicalNumberOfCells; i++) {
                    excelSheet.AutoSizeColumn(i);
                    GC.Collect();
                }
            }

            GC.Collect();
            var memoryStream = new MemoryStream();
            workbook.Write(memoryStream);
            return memoryStream.ToArray();
        }
    }
}
