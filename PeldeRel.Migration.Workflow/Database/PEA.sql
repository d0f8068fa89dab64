-- The recognition's configuration dictionary in the PEA database (PEA.mdf, schema smartfix), beside the tables of
-- ..\..\PeldeRel.Pea.MatchingData.Data\Database\PEA.sql and ..\..\PeldeRel.Pea.Client.Base\Database\PEA.sql: one row
-- per key of PeldeRel.Recognition.ConfigDictionaryKey (by name). The migration removes the server's name from it
-- (src/Pea/PeaConnectionController.cs).
CREATE TABLE [smartfix].[CONFIG_DICTIONARY] (
    [Key] nvarchar(100) NOT NULL,
    [Value] nvarchar(400) NULL
)
GO
