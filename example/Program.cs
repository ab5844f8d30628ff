/*
 * Parses a report id, "@Name=value" filters and an optional output path from the command line,
 * lists the report menu, and runs the report. It prints the report's header titles and rows
 * tab-separated, then saves the same headers and rows as an .xls file.
 */
using Reporting.Helpers;
using Reporting.Models;
using Reporting.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

// Usage: dotnet run --project example -- REPORT_ID [@Filter=value ...] [FILE.xls]
// Shows the reports menu, runs the report with the filters, prints it and writes it to FILE.xls.
var reportDefinitionId = int.Parse(args[0]);
var userFilters = new Dictionary<string, object>();
var excelPath = "report-" + reportDefinitionId + ".xls";
foreach (var argument in args.Skip(1))
{
    if (argument.StartsWith("@"))
    {
        // Splitting at the first '=' keeps any later '=' in the value; a bare "@Name" gets an
        // empty string, and a repeated name keeps its last value.
        var parts = argument.Split('=', 2);
        userFilters[parts[0]] = parts.Length > 1 ? parts[1] : "";
    }
    else
    {
        // Every argument without '@' sets the output path, so the last one wins.
        excelPath = argument;
    }
}

Console.WriteLine("Reports menu:");
foreach (var entry in new ReportManagementService().GetReportsForMenu())
    Console.WriteLine($"  {entry.ReportDefinitionID}  {entry.ReportDefinitionName}  (parent {entry.ReportParentId})");

var report = new ReportBase(reportDefinitionId, userFilters);
var content = report.GetReportData();
Console.WriteLine();
Console.WriteLine(report.ReportDefinitionProperties.ReportDefinitionName);
Console.WriteLine(string.Join("\t", content.ReportHeaders.Select(h => h.GetType().GetProperty("Title").GetValue(h))));
foreach (var row in content.ReportRows)
    Console.WriteLine(string.Join("\t", row.Values));

File.WriteAllBytes(excelPath, ExcelGenerator.ExportReportToExcelNPOI(content.ReportHeaders, content.ReportRows));
Console.WriteLine();
Console.WriteLine("Written to " + Path.GetFullPath(excelPath));
