-- The recognition server's analysis queue in the PEA database (PEA.mdf, schema smartfix), beside the tables of
-- ..\..\PeldeRel.Pea.MatchingData.Data\Database\PEA.sql: one row per analysis with its state (the columns of
-- PeldeRel.Recognition.QueueEntry, enums as numbers) and its result (the analyser data XML). The diagnostics tool
-- reads an entry's result from it (src/Data/DdaResultController.cs).
CREATE TABLE [smartfix].[QUEUE] (
    [GUID] uniqueidentifier NOT NULL,
    [USERID] nvarchar(100) NULL,
    [TIMESTAMP] datetime NOT NULL,
    [LASTCHANGE] datetime NOT NULL,
    [FAILEDATTEMPTS] smallint NOT NULL,
    [PROGRESS] int NOT NULL,
    [LASTEXECUTEDSTEP] nvarchar(400) NULL,
    [STATUS] int NOT NULL,
    [ERRORTYPE] int NOT NULL,
    [ERRORMESSAGE] nvarchar(max) NULL,
    [PRIORITY] smallint NOT NULL,
    [RESULT] nvarchar(max) NULL
)
GO
