-- The table ReportService.LoadScanMan reads, in the database that config.ini's [MySql]
-- ConnectionString names.
CREATE TABLE employee (
  FUserCode VARCHAR(32) NOT NULL PRIMARY KEY,
  FUserName VARCHAR(64) NOT NULL
);
