-- Schema of the PEA matching database (PEA.mdf, schema smartfix): the tables the MatchingData plug-in fills (see
-- src/DataSetPEA.Designer.cs). Run it once against a new database (the SQL Server stand-in runs it with -schemas).
CREATE TABLE [smartfix].[MANDANT] (
    [MANDANT_ID] nvarchar(40) NOT NULL,
    [MANDANT_NAME] nvarchar(400) NULL,
    [ADRESSAT_ID] nvarchar(40) NULL,
    [NUMMER] nvarchar(20) NULL,
    [KANZ_MDT] nvarchar(10) NULL,
    [IGNORE] nvarchar(10) NULL,
    [TYPE] int NULL,
    [LASTUPDATE] datetime NULL,
    [NACHNAME] nvarchar(200) NULL,
    [VORNAME] nvarchar(200) NULL,
    [PLZ] nvarchar(20) NULL,
    [ORT] nvarchar(100) NULL,
    [STRASSE_POSTFACH] nvarchar(200) NULL,
    [TELEFON] nvarchar(100) NULL,
    [TELEFAX] nvarchar(100) NULL,
    [MOBILTELEFON] nvarchar(100) NULL,
    [EMAIL] nvarchar(200) NULL,
    [INTERNET] nvarchar(200) NULL,
    [SONSTIGES_MEDIUM] nvarchar(200) NULL,
    [STEUER_NR] nvarchar(40) NULL
)
GO
CREATE TABLE [smartfix].[INSTITUTION] (
    [INST_ID] nvarchar(40) NOT NULL,
    [INST_ART] smallint NULL,
    [NUMMER] nvarchar(20) NULL,
    [TITEL] nvarchar(200) NULL,
    [BEZEICHNUNG] nvarchar(200) NULL,
    [PLZ] nvarchar(20) NULL,
    [ORT] nvarchar(100) NULL,
    [STRASSE_POSTFACH] nvarchar(200) NULL,
    [TELEFON] nvarchar(100) NULL,
    [TELEFAX] nvarchar(100) NULL,
    [EMAIL] nvarchar(200) NULL,
    [INTERNET] nvarchar(200) NULL,
    [SONSTIGES_MEDIUM] nvarchar(200) NULL,
    [LASTUPDATE] datetime NULL
)
GO
