-- The classic archive ("DMS classic") database DMSDB as the DQ tool's checks read it: the index tables I_KAMMER
-- (chamber documents), I_ARCHIV (archive documents) and I_BELEG (receipts), the master tables (filing plan N_ARP_*,
-- clients, persons, seminars, events, file numbers, orders, case files), the archive's users and the view that hands
-- out new document ids. Run by the SQL Server stand-in when the database DMSDB is new (-schemas <this folder>).

CREATE TABLE [dbo].[I_KAMMER] (
    [XXSYSID] int NOT NULL,
    [XHDOC] nvarchar(50) NULL,
    [UNIQUE_DOK_ID] nvarchar(50) NULL,
    [DOKU_NR] int NULL,
    [DOKU_DATUM] datetime NULL,
    [ERSTELL_DATUM] datetime NULL,
    [DOKU_STATUS] nvarchar(50) NULL,
    [BETREFF] nvarchar(255) NULL,
    [ERSTELLER_BEZ] nvarchar(100) NULL,
    [ERLEDIGUNG_BEZ] nvarchar(100) NULL,
    [ERLEDIGUNG_PNR] nvarchar(50) NULL,
    [ARP_BEREICH_ID] int NULL,
    [ARP_BEREICH_BEZ] nvarchar(100) NULL,
    [ARP_ORDNER_ID] int NULL,
    [ARP_ORDNER_BEZ] nvarchar(100) NULL,
    [ARP_REGISTER_ID] int NULL,
    [ARP_REGISTER_BEZ] nvarchar(100) NULL,
    [ARP_FACH_BEZ] nvarchar(100) NULL,
    [MANDANT_ID] nvarchar(50) NULL,
    [MANDANT_NR] nvarchar(50) NULL,
    [MANDANT_BEZ] nvarchar(100) NULL,
    [MANDANT_GRUPPE] nvarchar(50) NULL,
    [PERSON_ID] nvarchar(50) NULL,
    [PERSON_KENNUMMER] nvarchar(50) NULL,
    [PERSON_KURZNAME] nvarchar(100) NULL,
    [LEHRGANG_ID] nvarchar(50) NULL,
    [LEHRGANG_SCHLUESSEL] nvarchar(50) NULL,
    [LEHRGANG_KURZNAME] nvarchar(100) NULL,
    [LEHRGANG_JAHR] int NULL,
    [EREIGNIS_KÜRZEL] nvarchar(50) NULL,
    [EREIGNIS_TYP] nvarchar(50) NULL,
    [EREIGNIS_GREMIUM] nvarchar(50) NULL,
    [EREIGNIS_JAHR] int NULL,
    [AKTENZEICHEN] nvarchar(100) NULL,
    [AZ_BEREICH] nvarchar(50) NULL,
    [AZ_BEREICHNR] nvarchar(50) NULL,
    [AZ_JAHR] nvarchar(50) NULL,
    [AZ_ZUSATZ] nvarchar(50) NULL,
    [AZ_BEZEICHNUNG] nvarchar(255) NULL,
    [AUFTRAG_AJ_NR] nvarchar(50) NULL,
    [AUFTRAG_BEZ] nvarchar(100) NULL,
    [RA_AKTEN_NR] nvarchar(50) NULL,
    [RA_AKTEN_GUID] nvarchar(50) NULL,
    [RA_AZ] nvarchar(100) NULL,
    [RA_RUBRUM] nvarchar(255) NULL,
    [RA_REFERAT] nvarchar(50) NULL,
    [RA_SB] nvarchar(100) NULL,
    [RA_SB_NR] nvarchar(50) NULL,
    [RA_PARTNER] nvarchar(100) NULL,
    [RA_PROJEKT_NR] nvarchar(50) NULL,
    [RA_REGISTER_NR] nvarchar(50) NULL,
    [KZL_KST_ID] nvarchar(50) NULL,
    [KZL_KST_NR] nvarchar(50) NULL,
    [KZL_KST_BEZ] nvarchar(100) NULL,
    [VJ] nvarchar(10) NULL,
    [VM] nvarchar(10) NULL,
    [USER_MODIFYUSER] nvarchar(50) NULL,
    [USER_MODIFYDATE] datetime NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSROWID] nvarchar(32) NULL
)
GO

CREATE TABLE [dbo].[I_ARCHIV] (
    [XXSYSID] int NOT NULL,
    [XHDOC] nvarchar(50) NULL,
    [UNIQUE_DOK_ID] nvarchar(50) NULL,
    [DOKU_NR] int NULL,
    [DOKU_DATUM] datetime NULL,
    [ERSTELL_DATUM] datetime NULL,
    [DOKU_STATUS] nvarchar(50) NULL,
    [BETREFF] nvarchar(255) NULL,
    [ERSTELLER_BEZ] nvarchar(100) NULL,
    [ERLEDIGUNG_BEZ] nvarchar(100) NULL,
    [ERLEDIGUNG_PNR] nvarchar(50) NULL,
    [ARP_BEREICH_ID] int NULL,
    [ARP_BEREICH_BEZ] nvarchar(100) NULL,
    [ARP_ORDNER_ID] int NULL,
    [ARP_ORDNER_BEZ] nvarchar(100) NULL,
    [ARP_REGISTER_ID] int NULL,
    [ARP_REGISTER_BEZ] nvarchar(100) NULL,
    [ARP_FACH_BEZ] nvarchar(100) NULL,
    [MANDANT_ID] nvarchar(50) NULL,
    [MANDANT_NR] nvarchar(50) NULL,
    [MANDANT_BEZ] nvarchar(100) NULL,
    [FRIST_CHECK] bit NULL,
    [FRIST_DATUM] datetime NULL,
    [PE_FUB_CALLED] bit NULL,
    [MANDANT_GRUPPE] nvarchar(50) NULL,
    [PERSON_ID] nvarchar(50) NULL,
    [PERSON_KENNUMMER] nvarchar(50) NULL,
    [PERSON_KURZNAME] nvarchar(100) NULL,
    [LEHRGANG_ID] nvarchar(50) NULL,
    [LEHRGANG_SCHLUESSEL] nvarchar(50) NULL,
    [LEHRGANG_KURZNAME] nvarchar(100) NULL,
    [LEHRGANG_JAHR] int NULL,
    [EREIGNIS_KÜRZEL] nvarchar(50) NULL,
    [EREIGNIS_TYP] nvarchar(50) NULL,
    [EREIGNIS_GREMIUM] nvarchar(50) NULL,
    [EREIGNIS_JAHR] int NULL,
    [AKTENZEICHEN] nvarchar(100) NULL,
    [AZ_BEREICH] nvarchar(50) NULL,
    [AZ_BEREICHNR] nvarchar(50) NULL,
    [AZ_JAHR] nvarchar(50) NULL,
    [AZ_ZUSATZ] nvarchar(50) NULL,
    [AZ_BEZEICHNUNG] nvarchar(255) NULL,
    [AUFTRAG_AJ_NR] nvarchar(50) NULL,
    [AUFTRAG_BEZ] nvarchar(100) NULL,
    [RA_AKTEN_NR] nvarchar(50) NULL,
    [RA_AKTEN_GUID] nvarchar(50) NULL,
    [RA_AZ] nvarchar(100) NULL,
    [RA_RUBRUM] nvarchar(255) NULL,
    [RA_REFERAT] nvarchar(50) NULL,
    [RA_SB] nvarchar(100) NULL,
    [RA_SB_NR] nvarchar(50) NULL,
    [RA_PARTNER] nvarchar(100) NULL,
    [RA_PROJEKT_NR] nvarchar(50) NULL,
    [RA_REGISTER_NR] nvarchar(50) NULL,
    [KZL_KST_ID] nvarchar(50) NULL,
    [KZL_KST_NR] nvarchar(50) NULL,
    [KZL_KST_BEZ] nvarchar(100) NULL,
    [VJ] nvarchar(10) NULL,
    [VM] nvarchar(10) NULL,
    [USER_MODIFYUSER] nvarchar(50) NULL,
    [USER_MODIFYDATE] datetime NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSROWID] nvarchar(32) NULL
)
GO

CREATE TABLE [dbo].[I_BELEG] (
    [XXSYSID] int NOT NULL,
    [XHDOC] nvarchar(50) NULL,
    [UNIQUE_DOK_ID] nvarchar(50) NULL,
    [BELEG_NR] int NULL,
    [BELEG_STATUS] nvarchar(50) NULL,
    [BUCHUNGSTEXT] nvarchar(255) NULL,
    [JAHR] nvarchar(10) NULL,
    [MONAT] nvarchar(10) NULL,
    [ERSTELL_DATUM] datetime NULL,
    [MANDANT_ID] nvarchar(50) NULL,
    [MANDANT_NR] nvarchar(50) NULL,
    [MANDANT_BEZ] nvarchar(100) NULL,
    [MANDANT_GRUPPE] nvarchar(50) NULL,
    [AUFTRAG_AJ_NR] nvarchar(50) NULL,
    [AUFTRAG_BEZ] nvarchar(100) NULL,
    [RA_AKTEN_NR] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSROWID] nvarchar(32) NULL
)
GO

CREATE TABLE [dbo].[N_ARP_BEREICH] (
    [ARP_BEREICH_ID] int NOT NULL,
    [ARP_BEREICH_ACL] nvarchar(255) NULL,
    [ARP_BEREICH_BEZ] nvarchar(100) NULL,
    [ARP_BEREICH_BEZ_DMS] nvarchar(100) NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSROWID] nvarchar(32) NULL
)
GO

CREATE TABLE [dbo].[N_ARP_ORDNER] (
    [ARP_ORDNER_ID] int NOT NULL,
    [ARP_ORDNER_ACL] nvarchar(255) NULL,
    [ARP_ORDNER_BEZ] nvarchar(100) NULL,
    [ARP_BEREICH_LINK] int NULL,
    [ARP_BEREICH_BEZ] nvarchar(100) NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSROWID] nvarchar(32) NULL
)
GO

CREATE TABLE [dbo].[N_ARP_REGISTER] (
    [ARP_REGISTER_ID] int NOT NULL,
    [ARP_REGISTER_ACL] nvarchar(255) NULL,
    [ARP_REGISTER_BEZ] nvarchar(100) NULL,
    [ARP_ORDNER_LINK] int NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSROWID] nvarchar(32) NULL
)
GO

CREATE TABLE [dbo].[N_MANDANT] (
    [MANDANT_ID] nvarchar(50) NOT NULL,
    [MANDANT_ACL] nvarchar(255) NULL,
    [MANDANT_NR] nvarchar(50) NULL,
    [MANDANT_BEZ] nvarchar(100) NULL,
    [MANDANT_GRUPPE] nvarchar(50) NULL,
    [MANDANT_STATUS] nvarchar(50) NULL,
    [MANDANT_GUID] nvarchar(50) NULL,
    [MANDANT_STR] nvarchar(100) NULL,
    [MANDANT_PLZ] nvarchar(10) NULL,
    [MANDANT_ORT] nvarchar(100) NULL,
    [MANDANT_EMAIL] nvarchar(100) NULL,
    [MANDANT_FAX] nvarchar(50) NULL,
    [MANDANT_STEUER] nvarchar(50) NULL,
    [MANDANT_USTID] nvarchar(50) NULL,
    [MANDANT_VERANTW] nvarchar(50) NULL,
    [MANDANT_V_ABSCHLUSS] nvarchar(50) NULL,
    [MANDANT_V_ANLAGEN] nvarchar(50) NULL,
    [MANDANT_V_BESCHEID] nvarchar(50) NULL,
    [MANDANT_V_BW_BER] nvarchar(50) NULL,
    [MANDANT_V_FIBU] nvarchar(50) NULL,
    [MANDANT_V_LOHN] nvarchar(50) NULL,
    [MANDANT_V_NOTARIAT] nvarchar(50) NULL,
    [MANDANT_V_RECHT_BER] nvarchar(50) NULL,
    [MANDANT_V_STEUERN] nvarchar(50) NULL,
    [MANDANT_V_STE_BER] nvarchar(50) NULL,
    [MANDANT_V_WP] nvarchar(50) NULL,
    [MANDANT_UNTERNEHMEN] nvarchar(100) NULL,
    [MANDANT_NL] nvarchar(100) NULL,
    [KZL_UNT_ID] nvarchar(50) NULL,
    [KZL_UNT_NR] nvarchar(50) NULL,
    [KZL_NL_ID] nvarchar(50) NULL,
    [KZL_NL_NR] nvarchar(50) NULL,
    [KZL_SG_ID] nvarchar(50) NULL,
    [KZL_SG_NR] nvarchar(50) NULL,
    [KZL_SG_BEZ] nvarchar(100) NULL,
    [MANDANT_PARTNER_ID] int NULL,
    [MANDANT_PARTNER_NR] int NULL,
    [MANDANT_PARTNER_NAME] nvarchar(100) NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSROWID] nvarchar(32) NULL
)
GO

CREATE TABLE [dbo].[N_PERSON] (
    [PERSON_ID] nvarchar(50) NOT NULL,
    [PERSON_KENNUMMER] nvarchar(50) NULL,
    [PERSON_KURZNAME] nvarchar(100) NULL,
    [PERSON_PERSONENTYP] nvarchar(50) NULL,
    [PERSON_MITGLIEDJN] nvarchar(1) NULL,
    [PERSON_STRASSE] nvarchar(100) NULL,
    [PERSON_ORT] nvarchar(100) NULL,
    [PERSON_LOESCHDATUM] datetime NULL,
    [PERSON_ACL] nvarchar(255) NULL,
    [PERSON_AKTIV] nvarchar(1) NULL,
    [PERSON_DEBITORENKONTO] nvarchar(50) NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSROWID] nvarchar(32) NULL
)
GO

CREATE TABLE [dbo].[N_LEHRGANG] (
    [LEHRGANG_SCHLUESSEL] nvarchar(50) NULL,
    [LEHRGANG_ID] nvarchar(50) NOT NULL,
    [LEHRGANG_KURZNAME] nvarchar(100) NULL,
    [LEHRGANG_JAHR] int NULL,
    [LEHRGANG_VON] datetime NULL,
    [LEHRGANG_BIS] datetime NULL,
    [LEHRGANG_LOESCHDATUM] datetime NULL,
    [LEHRGANG_AKTIV] nvarchar(1) NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSROWID] nvarchar(32) NULL
)
GO

CREATE TABLE [dbo].[N_KAMMER_EREIGNIS] (
    [EREIGNIS_TYP] nvarchar(50) NULL,
    [EREIGNIS_GREMIUM] nvarchar(50) NULL,
    [EREIGNIS_KURZ_BEZ] nvarchar(100) NULL,
    [EREIGNIS_LANG_BEZ] nvarchar(255) NULL,
    [EREIGNIS_DATUM] datetime NULL,
    [EREIGNIS_JAHR] int NULL,
    [EREIGNIS_KÜRZEL] nvarchar(50) NULL,
    [EREIGNIS_AKTIV] nvarchar(1) NULL,
    [EREIGNIS_DATUM_BIS] datetime NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSROWID] nvarchar(32) NULL
)
GO

CREATE TABLE [dbo].[N_KAMMER_AKTENZEICHEN] (
    [AKTENZEICHEN] nvarchar(100) NULL,
    [BEREICH] nvarchar(50) NULL,
    [BEREICHNR] nvarchar(50) NULL,
    [JAHR] nvarchar(50) NULL,
    [BEZEICHNUNG] nvarchar(255) NULL,
    [ZUSATZ] nvarchar(50) NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSROWID] nvarchar(32) NULL
)
GO

CREATE TABLE [dbo].[N_AUFTRAG] (
    [AUFTRAG_AJ_NR] nvarchar(50) NULL,
    [AUFTRAG_BEZ] nvarchar(100) NULL,
    [AUFTRAG_VJ] nvarchar(10) NULL,
    [AUFTRAG_GUID] nvarchar(50) NULL,
    [AUFTRAG_ACL] nvarchar(255) NULL,
    [MANDANT_ID] nvarchar(50) NULL,
    [MANDANT_NR] nvarchar(50) NULL,
    [RA_AKTEN_NR] nvarchar(50) NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSROWID] nvarchar(32) NULL
)
GO

CREATE TABLE [dbo].[N_AKTE] (
    [RA_AKTEN_NR] nvarchar(50) NULL,
    [RA_AZ] nvarchar(100) NULL,
    [RA_RUBRUM] nvarchar(255) NULL,
    [RA_AKTEN_GUID] nvarchar(50) NULL,
    [AUFTRAG_AJ_NR] nvarchar(50) NULL,
    [AUFTRAG_BEZ] nvarchar(100) NULL,
    [MANDANT_ID] nvarchar(50) NULL,
    [MANDANT_NR] nvarchar(50) NULL,
    [MANDANT_BEZ] nvarchar(100) NULL,
    [AKTE_ACL] nvarchar(255) NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSROWID] nvarchar(32) NULL
)
GO

CREATE TABLE [dbo].[XSUSR_SCHEMA] (
    [XXSYSID] int NULL,
    [ID] int NOT NULL,
    [ANMELDENAME] nvarchar(100) NULL,
    [EMAIL] nvarchar(100) NULL,
    [KURZNAME] nvarchar(50) NULL,
    [LANGNAME] nvarchar(100) NULL,
    [VOLLNAME] nvarchar(100) NULL,
    [VORNAME] nvarchar(100) NULL,
    [NUKO] nvarchar(50) NULL,
    [NUKO_KUERZEL] nvarchar(50) NULL,
    [NUKO_NACHNAME] nvarchar(100) NULL,
    [NUKO_VORNAME] nvarchar(100) NULL,
    [PNR] nvarchar(50) NULL,
    [USER_STATUS] nvarchar(50) NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSROWID] nvarchar(32) NULL
)
GO

CREATE VIEW [TORDEREL].[v_dms_GetNewGUID] AS SELECT NEWID() AS new_id
GO
