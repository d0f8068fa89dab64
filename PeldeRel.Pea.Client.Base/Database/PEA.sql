-- The tables of the PEA database (PEA.mdf, schema smartfix) the client base's settings read and write beside the
-- matching tables of ..\..\PeldeRel.Pea.MatchingData.Data\Database\PEA.sql: document types and their groups, their
-- subject mapping, and their assignment mapping (src/DataSets/DataSetAuftrag.Designer.cs). Run it once after 009's.
CREATE TABLE [smartfix].[DOKTYP_GRUPPEN] (
    [Id] int NOT NULL,
    [DisplayName] nvarchar(200) NULL,
    [SortOrder] int NULL
)
GO
CREATE TABLE [smartfix].[DOKTYP] (
    [Id] int NOT NULL,
    [Bezeichnung] nvarchar(200) NULL,
    [DisplayName] nvarchar(200) NULL,
    [GroupId] int NULL,
    [IsBaseType] bit NULL
)
GO
CREATE TABLE [smartfix].[DOKTYP_BETREFFKNIGGE] (
    [Doktyp_ID] int NOT NULL,
    [DMS_ID] nvarchar(40) NULL,
    [MappingType] int NULL
)
GO
CREATE TABLE [smartfix].[AUFTRAG] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [Doktyp_ID] int NOT NULL,
    [Art] smallint NOT NULL,
    [Art_ID] nvarchar(40) NULL,
    [Origin] smallint NOT NULL
)
GO
