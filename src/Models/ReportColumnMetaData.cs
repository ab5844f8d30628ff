namespace Reporting.Models
{
    /// <summary>
    /// One report column as loaded by ReportMetaDataRepository. That query fills ID,
    /// ReportDefinitionID, ColumnTitle (as ColumnName), ColumnOrderNumber, TypeName, IsVisible,
    /// ClassPropertyName and TitleToDisplay; the rest keep their defaults.
    /// </summary>
    public class ReportColumnMetaData
    {
        public int ID { get; set; }//ReportDefinitionColumnID
        public int ReportDefinitionID { get; set; }
        public int ColumnOrderNumber { get; set; }
        public int ReportHeaderID { get; set; }
        public string TypeName { get; set; }
        public string Format { get; set; }
        public string Template { get; set; }
        public bool IsVisible { get; set; }
        public string ColumnTitle { get; set; } // This is the name that will be stored inside the datacolumn of the datatable
        public string ColumnName { get => ColumnTitle; set => ColumnTitle = value; }
        /// <summary>
        /// Both the column name looked up in the procedure's results and the key in each row
        /// dictionary.
        /// </summary>
        public string ClassPropertyName { get; set; }
        public string TitleToDisplay { get; set; } // This is the name that will be displayed in the datagrid
        public string Tooltip { get; set; }
        public string Comment { get; set; }
    }
}
