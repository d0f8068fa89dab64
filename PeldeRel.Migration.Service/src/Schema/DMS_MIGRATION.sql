-- Schema of the migration service's database DMS_MIGRATION.mdf (component K0000264, user D_DMS_MIGRATION): the tables
-- the service (055) and the activation service (092) read and write. The SQL Server stand-in runs it when the
-- database is new (SqlServer.exe -schemas <this folder>).
CREATE TABLE [Torderel].[u_dmsmig_datapath] (
    [id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [datapath] nvarchar(260) NOT NULL
)
GO
CREATE TABLE [Torderel].[u_dmsmig_settings] (
    [key] nvarchar(200) NOT NULL,
    [value] nvarchar(max) NULL,
    [datapathId] int NOT NULL
)
GO
CREATE TABLE [Torderel].[u_dmsmig_confirmations] (
    [key] nvarchar(200) NOT NULL,
    [checked] bit NOT NULL,
    [userId] int NULL,
    [timestamp] datetime NOT NULL
)
GO
CREATE TABLE [Torderel].[u_dmsmig_users] (
    [id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [torderelUserId] nvarchar(100) NOT NULL,
    [torderelUserName] nvarchar(200) NOT NULL,
    [windowsUserId] nvarchar(200) NOT NULL,
    [windowsUserName] nvarchar(200) NULL
)
GO
CREATE TABLE [Torderel].[u_dmsmig_document_actions] (
    [documentGuidClassic] uniqueidentifier NOT NULL,
    [documentIdClassic] int NOT NULL,
    [userId] int NULL,
    [action] int NOT NULL,
    [isExcluded] bit NOT NULL,
    [datapathId] int NOT NULL,
    [timestamp] datetime NOT NULL
)
GO
CREATE TABLE [Torderel].[u_dmsmig_inspections] (
    [key] nvarchar(200) NOT NULL,
    [result] nvarchar(max) NOT NULL,
    [datapathId] int NOT NULL,
    [timestamp] datetime NOT NULL
)
GO
CREATE TABLE [Torderel].[u_dmsmig_schedule] (
    [startDay] int NOT NULL,
    [endDay] int NOT NULL,
    [startTime] time NOT NULL,
    [endTime] time NOT NULL
)
GO
CREATE TABLE [Torderel].[u_dmsmig_log] (
    [category] nvarchar(100) NOT NULL,
    [activity] nvarchar(max) NULL,
    [userId] int NULL,
    [datapathId] int NULL,
    [timestamp] datetime NOT NULL
)
GO
CREATE TABLE [Torderel].[u_dmsmig_dms_activations] (
    [machine] nvarchar(64) NOT NULL PRIMARY KEY,
    [activateRequested] bit NOT NULL,
    [activationState] int NOT NULL,
    [timestamp] datetime NOT NULL
)
GO
-- the database's component version (055's DatabaseVersionController expects KERN_DMSMIG 1.7)
CREATE TABLE [Torderel].[u_dgp_verwaltung_komponente] (
    [name] nvarchar(100) NOT NULL,
    [version] nvarchar(50) NULL,
    [status] nvarchar(20) NULL
)
GO
INSERT INTO [Torderel].[u_dgp_verwaltung_komponente] ([name], [version], [status]) VALUES ('KERN_DMSMIG', '1.7', 'FERTIG')
GO
