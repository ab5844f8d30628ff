using Reporting.Models;
using System;
using System.Collections.Generic;
using System.Linq;

// Usage: dotnet run --project example -- REPORT_ID [@Filter=value ...]
// Runs the report with the filters and prints it.
var reportDefinitionId = int.Parse(args[0]);
var userFilters = new Dictionary<string, object>();
foreach (var argument in args.Skip(1))
{
    var parts = argument.Split('=', 2);
    userFilters[parts[0]] = parts.Length > 1 ? parts[1] : "";
}

var report = new ReportBase(reportDefinitionId, userFilters);
var content = report.GetReportData();
Console.WriteLine(report.ReportDefinitionProperties.ReportDefinitionName);
Console.WriteLine(string.Join("\t", content.ReportHeaders.Select(h => h.GetType().GetProperty("Title").GetValue(h))));
foreach (var row in content.ReportRows)
    Console.WriteLine(string.Join("\t", row.Values));

