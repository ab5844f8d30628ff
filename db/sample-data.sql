-- Sample data for the example and the tests: two report definitions, the tables and stored
-- procedures they read. Filter statements are stored in T-SQL, as the portal stores them.

CREATE TABLE tbl_SampleMediator (
    ID CHAR(36) PRIMARY KEY,
    Name VARCHAR(100) NOT NULL
);

CREATE TABLE tbl_SampleCase (
    CaseReference VARCHAR(20) PRIMARY KEY,
    OpenedOn DATE NOT NULL,
    Fee DECIMAL(10, 2),
    MediatorID CHAR(36) NOT NULL REFERENCES tbl_SampleMediator (ID)
);

INSERT INTO tbl_SampleMediator VALUES
    ('0f8fad5b-d9cb-469f-a165-70867728950e', 'Alice Brown'),
    ('7c9e6679-7425-40de-944b-e07fc1f90ae7', 'Bob Green');

INSERT INTO tbl_SampleCase VALUES
    ('C-001', '2026-01-15', 250.00, '0f8fad5b-d9cb-469f-a165-70867728950e'),
    ('C-002', '2026-03-02', NULL, '7c9e6679-7425-40de-944b-e07fc1f90ae7'),
    ('C-003', '2026-06-20', 400.50, '0f8fad5b-d9cb-469f-a165-70867728950e');

DELIMITER //
CREATE PROCEDURE rpt_CaseList(IN FromDate DATE, IN Mediator VARCHAR(100))
BEGIN
    SELECT c.CaseReference, c.OpenedOn, c.Fee, m.Name AS Mediator
    FROM tbl_SampleCase c JOIN tbl_SampleMediator m ON m.ID = c.MediatorID
    WHERE (FromDate IS NULL OR c.OpenedOn >= FromDate) AND (Mediator IS NULL OR m.Name = Mediator)
    ORDER BY c.OpenedOn;
END //
CREATE PROCEDURE rpt_MediatorWorkload(IN MediatorID CHAR(36))
BEGIN
    SELECT m.Name AS Mediator, COUNT(c.CaseReference) AS Cases
    FROM tbl_SampleMediator m LEFT JOIN tbl_SampleCase c ON c.MediatorID = m.ID
    WHERE MediatorID IS NULL OR m.ID = MediatorID
    GROUP BY m.ID, m.Name
    ORDER BY m.Name;
END //
DELIMITER ;

INSERT INTO tbl_ReportCategory VALUES (1, 'Casework'), (2, 'Management');
INSERT INTO tbl_ReportType VALUES (1, 'Table', 'One row a record'), (2, 'Summary', 'One row a group');

INSERT INTO tbl_ReportDefinition VALUES
    (1, 'R01', 'CaseList', 1, 'Cases with their opening date, fee and mediator', 1, 'rpt_CaseList', 'tbl_SampleCase'),
    (2, 'R02', 'MediatorWorkload', 2, 'Number of cases of each mediator', 2, 'rpt_MediatorWorkload', 'tbl_SampleMediator');

INSERT INTO tbl_ReportFilters VALUES
    (1, 'FromDate', 'Opened from', 'FromDate', NULL, NULL, NULL),
    (2, 'Mediator', 'Mediator name', 'Mediator', NULL, NULL, NULL),
    (3, 'MediatorID', 'Mediator', 'MediatorID', 'tbl_SampleMediator', 'ID', 'Name');

INSERT INTO tbl_ReportDefinitionToReportFilterId
    (ID, ReportDefinitionID, ReportFilterID, StoredProcedureFilterName, FilterType, SpecificSQLStatement, FilterOrderNumber, FilterDescription)
VALUES
    (1, 1, 1, '@FromDate', 'System.DateTime', NULL, 1, 'Cases opened on or after this date'),
    (2, 1, 2, '@Mediator', 'System.String', NULL, 2, 'Cases of this mediator only'),
    (3, 2, 3, '@MediatorID', 'System.Guid', 'SELECT [Text] = [Name], [Value] = [ID] FROM tbl_SampleMediator ORDER BY [Name]', 1, 'The mediator whose cases are counted');

-- Column 5 is one that rpt_CaseList does not return.
INSERT INTO tbl_ReportDefinitionColumns (ID, ColumnName, ColumnOrderNumber, Type, ClassPropertyName) VALUES
    (1, 'Case', 1, 'System.String', 'CaseReference'),
    (2, 'Opened', 2, 'System.DateTime', 'OpenedOn'),
    (3, 'Mediator', 4, 'System.String', 'Mediator'),
    (4, 'Fee', 3, 'System.Decimal', 'Fee'),
    (5, 'Closed', 5, 'System.DateTime', 'ClosedOn'),
    (6, 'Mediator', 1, 'System.String', 'Mediator'),
    (7, 'Cases', 2, 'System.Int64', 'Cases');

INSERT INTO tbl_ReportDefinitionToColumnId VALUES
    (1, 1, 1, 'Reference of the case'),
    (2, 1, 2, 'Date the case was opened'),
    (3, 1, 3, 'Mediator of the case'),
    (4, 1, 4, 'Fee agreed, if any'),
    (5, 1, 5, 'Date the case was closed'),
    (6, 2, 6, 'Name of the mediator'),
    (7, 2, 7, 'Number of cases');
