-- The report tables of the portal's database, as the reporting code reads them (MariaDB).

CREATE TABLE tbl_ReportCategory (
    ReportCategoryID INT AUTO_INCREMENT PRIMARY KEY,
    ReportCategoryDescription VARCHAR(200) NOT NULL
);

CREATE TABLE tbl_ReportType (
    ReportTypeID INT AUTO_INCREMENT PRIMARY KEY,
    ReportTypeName VARCHAR(100) NOT NULL,
    ReportTypeDescription VARCHAR(500)
);

CREATE TABLE tbl_ReportDefinition (
    ReportDefinitionID INT AUTO_INCREMENT PRIMARY KEY,
    ReferenceNumber VARCHAR(50),
    ReportName VARCHAR(200) NOT NULL,
    ReportCategoryID INT NOT NULL REFERENCES tbl_ReportCategory (ReportCategoryID),
    PurposeDesc VARCHAR(2000),
    ReportTypeID INT NOT NULL REFERENCES tbl_ReportType (ReportTypeID),
    StoredProcedureName VARCHAR(200),
    ReportTableName VARCHAR(200)
);

CREATE TABLE tbl_ReportFilters (
    ReportFilterID INT AUTO_INCREMENT PRIMARY KEY,
    FilterName VARCHAR(200),
    FilterTitleName VARCHAR(200),
    FilterParameterName VARCHAR(200),
    TableName VARCHAR(200),
    IdColumnName VARCHAR(200),
    ValueColumnName VARCHAR(200)
);

CREATE TABLE tbl_ReportDefinitionToReportFilterId (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    ReportDefinitionID INT NOT NULL REFERENCES tbl_ReportDefinition (ReportDefinitionID),
    ReportFilterID INT NOT NULL REFERENCES tbl_ReportFilters (ReportFilterID),
    StoredProcedureFilterName VARCHAR(200),
    DefaultFilterValue VARCHAR(200),
    FilterType VARCHAR(200),
    TextUnderFilter VARCHAR(500),
    IsNumericField BOOLEAN NOT NULL DEFAULT 0,
    SpecificSQLStatement TEXT,
    IsHidden BOOLEAN NOT NULL DEFAULT 0,
    FilterOrderNumber INT,
    FilterDescription VARCHAR(2000)
);

CREATE TABLE tbl_ReportDefinitionColumns (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    ColumnName VARCHAR(200),
    ColumnOrderNumber INT NOT NULL,
    Type VARCHAR(200),
    ClassPropertyName VARCHAR(200),
    Hidden BOOLEAN NOT NULL DEFAULT 0,
    Format VARCHAR(100),
    Sortable BOOLEAN NOT NULL DEFAULT 1,
    Groupable BOOLEAN NOT NULL DEFAULT 1,
    Filterable BOOLEAN NOT NULL DEFAULT 1,
    DoSum BOOLEAN NOT NULL DEFAULT 0,
    DropdownFilterable BOOLEAN NOT NULL DEFAULT 0
);

CREATE TABLE tbl_ReportDefinitionToColumnId (
    ID INT AUTO_INCREMENT PRIMARY KEY,
    ReportDefinitionID INT NOT NULL REFERENCES tbl_ReportDefinition (ReportDefinitionID),
    ColumnID INT NOT NULL REFERENCES tbl_ReportDefinitionColumns (ID),
    ColumnDescription VARCHAR(2000)
);
