-- The configuration tool's tables in the DMS document database (dmsdb), as its typed DataSets DataSetDms and
-- DataSetBoDms read and write them. Run by the SQL Server stand-in when the database is new (-schemas <this folder>).

CREATE TABLE [dbo].[N_ARP_BEREICH] (
    [ARP_BEREICH_ID] int NULL,
    [ARP_BEREICH_ACL] nvarchar(255) NULL,
    [ARP_BEREICH_BEZ] nvarchar(255) NULL,
    [ARP_BEREICH_BEZ_DMS] nvarchar(255) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(255) NULL,
    [SYSROWID] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[N_ARP_ORDNER] (
    [ARP_ORDNER_ID] int NULL,
    [ARP_ORDNER_ACL] nvarchar(255) NULL,
    [ARP_ORDNER_BEZ] nvarchar(255) NULL,
    [ARP_BEREICH_LINK] int NULL,
    [ARP_BEREICH_BEZ] nvarchar(255) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(255) NULL,
    [SYSROWID] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[N_ARP_REGISTER] (
    [ARP_REGISTER_ID] int NULL,
    [ARP_REGISTER_ACL] nvarchar(255) NULL,
    [ARP_REGISTER_BEZ] nvarchar(255) NULL,
    [ARP_ORDNER_LINK] int NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(255) NULL,
    [SYSROWID] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[N_DOKU_STATUS] (
    [DOKU_STATUS_ID] int NULL,
    [DOKU_STATUS_BEZ] nvarchar(255) NULL,
    [DOKU_STATUS_NICHTEDITIERBAR] nvarchar(255) NULL,
    [DOKU_STATUS_KONTEXT] nvarchar(255) NULL,
    [DOKU_STATUS_KOLI] nvarchar(255) NULL,
    [DOKU_STATUS_STANDARD] nvarchar(255) NULL,
    [DOKU_STATUS_REIHENFOLGE] int NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(255) NULL,
    [SYSROWID] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[N_BELEG_STATUS] (
    [BELEG_STATUS_ID] int NULL,
    [BELEG_STATUS_BEZ] nvarchar(255) NULL,
    [BELEG_STATUS_NICHTEDITIERBAR] nvarchar(255) NULL,
    [BELEG_STATUS_KONTEXT] nvarchar(255) NULL,
    [BELEG_STATUS_KOLI] nvarchar(255) NULL,
    [BELEG_STATUS_STANDARD] nvarchar(255) NULL,
    [BELEG_STATUS_REIHENFOLGE] int NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(255) NULL,
    [SYSROWID] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[N_BETREFF_EXT] (
    [ARP_BEREICH_BEZ] nvarchar(255) NULL,
    [ARP_BEREICH_ID] int NULL,
    [ARP_ORDNER_BEZ] nvarchar(255) NULL,
    [ARP_ORDNER_ID] int NULL,
    [ARP_REGISTER_BEZ] nvarchar(255) NULL,
    [ARP_REGISTER_ID] int NULL,
    [BETREFF_EXT] nvarchar(255) NULL,
    [PA_DOKUART_BEZ] nvarchar(255) NULL,
    [PA_EMPFAENGER_BEZ] nvarchar(255) NULL,
    [PA_DOKUART_NR] int NULL,
    [PA_STATUS] nvarchar(255) NULL,
    [PE_ABSENDER_BEZ] nvarchar(255) NULL,
    [PE_DOKUART_BEZ] nvarchar(255) NULL,
    [PE_STATUS] nvarchar(255) NULL,
    [PE_DOKUART_NR] int NULL,
    [WI_BEZ] nvarchar(255) NULL,
    [FORMATREGEL] nvarchar(255) NULL,
    [HANDAKTE_CHECK] nvarchar(255) NULL,
    [Fehler] nvarchar(255) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(255) NULL,
    [SYSROWID] nvarchar(255) NULL,
    [DOKU_STATUS_BEZ] nvarchar(255) NULL,
    [ERLEDIGUNG_BEZ] nvarchar(255) NULL,
    [KENNTNIS_BEZ] nvarchar(255) NULL,
    [PRIO_BEZ] nvarchar(255) NULL,
    [MANDANT_BEZ] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[I_ARCHIV] (
    [XXSYSID] int NULL,
    [DOKU_NR] int NULL,
    [DOKU_STATUS] nvarchar(255) NULL,
    [ARP_BEREICH_ID] int NULL,
    [ARP_BEREICH_BEZ] nvarchar(255) NULL,
    [ARP_ORDNER_ID] int NULL,
    [ARP_ORDNER_BEZ] nvarchar(255) NULL,
    [ARP_REGISTER_ID] int NULL,
    [ARP_REGISTER_BEZ] nvarchar(255) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(255) NULL,
    [SYSROWID] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[I_BELEG] (
    [XXSYSID] int NULL,
    [BELEG_NR] int NULL,
    [BELEG_STATUS] nvarchar(255) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(255) NULL,
    [SYSROWID] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[K_STEMPEL] (
    [STEMPEL_ID] int IDENTITY(1,1) NULL,
    [STEMPEL_GUID] uniqueidentifier NULL,
    [STEMPEL_TEXT] nvarchar(255) NULL,
    [STEMPEL_TEXT_GROESSE] int NULL,
    [STEMPEL_TEXT_FORM] int NULL,
    [STEMPEL_TEXT_FARBE] int NULL,
    [STEMPEL_SKALIERUNG] int NULL,
    [STEMPEL_GUELTIGKEIT] tinyint NULL,
    [STEMPEL_NAME] nvarchar(255) NULL,
    [STEMPEL_TEXT_ART] nvarchar(255) NULL,
    [STEMPEL_PFAD] nvarchar(255) NULL,
    [STEMPEL_POSITION] int NULL
)
GO

CREATE TABLE [dbo].[K_STEMPEL_ZUORDNUNG] (
    [STEMPEL_ID] int NULL,
    [USER_ID] int NULL
)
GO

CREATE TABLE [dbo].[N_ABS_EMPF] (
    [ABS_EMPF_NR] nvarchar(255) NULL,
    [ABS_EMPF_BEZ] nvarchar(255) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(255) NULL,
    [SYSROWID] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[N_PE_DOKUART] (
    [PE_DOKUART_NR] int NULL,
    [PE_DOKUART_BEZ] nvarchar(255) NULL,
    [PE_DOKUART_GUID] nvarchar(255) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(255) NULL,
    [SYSROWID] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[N_PA_DOKUART] (
    [PA_DOKUART_NR] int NULL,
    [PA_DOKUART_BEZ] nvarchar(255) NULL,
    [PA_DOKUART_GUID] nvarchar(255) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(255) NULL,
    [SYSROWID] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[SYS_TORDEREL] (
    [DB_VERSION] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[XSACL] (
    [ID] int NULL,
    [ACLNAME] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[XSGRP] (
    [ID] int NULL,
    [FULLNAME] nvarchar(255) NULL,
    [DISPLAYNAME] nvarchar(255) NULL,
    [DESCRIPTION] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[XSUSR_SCHEMA] (
    [ID] int NULL,
    [ANMELDENAME] nvarchar(255) NULL,
    [LANGNAME] nvarchar(255) NULL,
    [VOLLNAME] nvarchar(255) NULL,
    [PNR] nvarchar(255) NULL,
    [USER_STATUS] nvarchar(255) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(255) NULL,
    [SYSROWID] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[u_dms_eigenschaften] (
    [eigenschaft] nvarchar(255) NULL,
    [wert] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[N_BO_DOKU_STATUS] (
    [DOKU_STATUS_ID] int NULL,
    [DOKU_STATUS_BEZ] nvarchar(255) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(255) NULL,
    [SYSROWID] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[N_BO_PRIORITAET] (
    [PRIO_ID] int NULL,
    [PRIO_BEZ] nvarchar(255) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(255) NULL,
    [SYSROWID] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[N_MANDANT] (
    [MANDANT_ID] nvarchar(255) NULL,
    [MANDANT_BEZ] nvarchar(255) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(255) NULL,
    [SYSROWID] nvarchar(255) NULL
)
GO

-- The saved document filters: name, owner (long name), standard flag, and the condition they set (column, value).
CREATE TABLE [dbo].[Filter] (
    [name] nvarchar(255) NULL,
    [LANGNAME] nvarchar(255) NULL,
    [standard] bit NULL,
    [spalte] nvarchar(255) NULL,
    [wert] nvarchar(255) NULL
)
GO
