/*
 * Column metadata row: which row property a column binds to, its heading, whether it is hidden,
 * its position and display format, and flags for sorting, grouping, filtering, summing and
 * dropdown filtering.
 */
namespace MediationPortal.RegisterData
{
    /// <summary>
    /// A row of tbl_ReportDefinitionColumns.
    /// </summary>
    public class tbl_ReportDefinitionColumns
    {
        public int ID { get; set; }
        public string ClassPropertyName { get; set; }
        public string ColumnName { get; set; }
        public bool Hidden { get; set; }
        public int ColumnOrderNumber { get; set; }
        public string Format { get; set; }
        public bool Sortable { get; set; }
        public bool Groupable { get; set; }
        public bool Filterable { get; set; }
        public bool DoSum { get; set; }
        public bool DropdownFilterable { get; set; }
    }
}
