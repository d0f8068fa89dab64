-- The per-user document-tray database (DOCTRAY.MDF of component K0005210): the tables and sort-order functions that
-- DocTraySqlCommands uses (and the tray's PublicTrayManager: a container's analyser data and full text). Run once when the database is created.
CREATE TABLE [TORDEREL].[u_dot_FileContent] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Content] varbinary(max) NOT NULL,
    [ChangeUserId] nvarchar(50) NULL,
    [ChangeDateTime] datetime NULL
)
GO
CREATE TABLE [TORDEREL].[u_dot_Fulltext] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Fulltext] nvarchar(max) NULL,
    [ChangeUserId] nvarchar(50) NULL,
    [ChangeDateTime] datetime NULL
)
GO
CREATE TABLE [TORDEREL].[u_dot_Container] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [UserId] nvarchar(50) NOT NULL,
    [SortOrder] int NOT NULL,
    [Name] nvarchar(260) NULL,
    [ChangeUserId] nvarchar(50) NULL,
    [ChangeDateTime] datetime NULL,
    [AnalyzerData] nvarchar(max) NULL,
    [FulltextId] int NULL
)
GO
CREATE TABLE [TORDEREL].[u_dot_Document] (
    [Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [UserId] nvarchar(50) NOT NULL,
    [Guid] uniqueidentifier NOT NULL,
    [ContainerId] int NULL,
    [SortOrder] int NOT NULL,
    [Application] nvarchar(20) NULL,
    [Name] nvarchar(260) NULL,
    [FileLength] int NULL,
    [FileCreationTime] datetime NULL,
    [ChangeUserId] nvarchar(50) NULL,
    [ChangeDateTime] datetime NULL,
    [AnalyzerData] nvarchar(max) NULL,
    [FileContentId] int NOT NULL,
    [FulltextId] int NULL
)
GO
CREATE UNIQUE INDEX [IX_u_dot_Document_Guid] ON [TORDEREL].[u_dot_Document] ([Guid])
GO
-- Next sort order of a user's containers: after the last one.
CREATE FUNCTION [TORDEREL].[f_NewContainerSortOrder] (@UserId nvarchar(50))
RETURNS int
AS
BEGIN
    RETURN (SELECT ISNULL(MAX(SortOrder), 0) + 1 FROM TORDEREL.u_dot_Container WHERE UserId = @UserId)
END
GO
-- Next sort order of a user's documents in a container (or outside any, where ContainerId is NULL).
CREATE FUNCTION [TORDEREL].[f_NewDocumentSortOrder] (@UserId nvarchar(50), @ContainerId int)
RETURNS int
AS
BEGIN
    RETURN (SELECT ISNULL(MAX(SortOrder), 0) + 1 FROM TORDEREL.u_dot_Document
            WHERE UserId = @UserId AND (ContainerId = @ContainerId OR (ContainerId IS NULL AND @ContainerId IS NULL)))
END
GO
