-- The classic archive ("DMS classic") database DMSDB as the DQ tool's checks read it: the index tables I_KAMMER
-- (chamber documents), I_ARCHIV (archive documents) and I_BELEG (receipts), the master tables (filing plan N_ARP_*,
-- clients, persons, seminars, events, file numbers, orders, case files, document types), the archive's users (XSUSR_SCHEMA, and its
-- logins XSUSR with their groups), groups (XSGRP) and access lists (XSACL), and the view that hands out new document ids. Run by the SQL Server stand-in when the database DMSDB is new (-schemas <this folder>).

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
    [USER_MODIFYTIME] time NULL,
    [AENDERUNGS_DATUM] datetime NULL,
    [SYSACLLIST] nvarchar(255) NULL,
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
    [USER_MODIFYTIME] time NULL,
    [AENDERUNGS_DATUM] datetime NULL,
    [SYSACLLIST] nvarchar(255) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSROWID] nvarchar(32) NULL
)
GO

-- Who may see which archive document: the document's XXSYSID and a user or group id (the document data manager
-- reads only the documents of the signed-in user's ids).
CREATE TABLE [dbo].[I_ARCHIVSysACLUserList] (
    [MULTISYSID] int NOT NULL,
    [MULTIVAL] int NOT NULL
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
    [DOKU_NR] int NULL,
    [USER_MODIFYDATE] datetime NULL,
    [USER_MODIFYTIME] time NULL,
    [AENDERUNGS_DATUM] datetime NULL,
    [SYSACLLIST] nvarchar(255) NULL,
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
    [AUFTRAG_ABRECHNUNG] nvarchar(50) NULL,
    [AUFTRAG_ABWICKLUNG] nvarchar(50) NULL,
    [AUFTRAG_ANLAGEDATUM] datetime NULL,
    [AUFTRAG_ARTENGRUPPE] nvarchar(50) NULL,
    [AUFTRAG_ARTENGR_BEZ] nvarchar(100) NULL,
    [AUFTRAG_ART] nvarchar(50) NULL,
    [AUFTRAG_ART_BEZ] nvarchar(100) NULL,
    [AUFTRAG_KST] nvarchar(100) NULL,
    [AUFTRAG_NL] nvarchar(100) NULL,
    [AUFTRAG_SACHGEBIET] nvarchar(100) NULL,
    [AUFTRAG_UNTERNEHMEN] nvarchar(100) NULL,
    [AUFTRAG_VERANTW] nvarchar(50) NULL,
    [AUFTRAG_WJ] nvarchar(10) NULL,
    [AUFTRAG_PARTNER_ID] int NULL,
    [AUFTRAG_PARTNER_NAME] nvarchar(100) NULL,
    [AUFTRAG_PARTNER_NR] nvarchar(50) NULL,
    [KZL_KST_ID] nvarchar(10) NULL,
    [KZL_KST_NR] nvarchar(50) NULL,
    [KZL_NL_ID] nvarchar(10) NULL,
    [KZL_NL_NR] nvarchar(50) NULL,
    [KZL_SG_ID] nvarchar(10) NULL,
    [KZL_SG_NR] nvarchar(50) NULL,
    [KZL_UNT_ID] int NULL,
    [KZL_UNT_NR] nvarchar(50) NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSROWID] nvarchar(44) NULL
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
    [RA_REFERAT] nvarchar(50) NULL,
    [RA_ROLLE] nvarchar(50) NULL,
    [RA_REGISTER_NR] nvarchar(50) NULL,
    [RA_AKTEN_LFD_NR] int NULL,
    [RA_AKTEN_JAHR] int NULL,
    [RA_AKTEN_STANDORT] int NULL,
    [RA_AKTEN_U_STANDORT] int NULL,
    [RA_PROJEKT_NR] nvarchar(50) NULL,
    [RA_SB] nvarchar(100) NULL,
    [RA_SB_NR] int NULL,
    [RA_PARTNER] nvarchar(100) NULL,
    [RA_PARTNER_NR] int NULL,
    [RA_AKTE_ABGELEGT] nvarchar(1) NULL,
    [KZL_NL_BEZ] nvarchar(100) NULL,
    [KZL_NL_ID] nvarchar(10) NULL,
    [KZL_NL_NR] nvarchar(50) NULL,
    [KZL_NL_GUID] nvarchar(50) NULL,
    [KZL_UNT_BEZ] nvarchar(100) NULL,
    [KZL_UNT_ID] int NULL,
    [KZL_UNT_NR] nvarchar(50) NULL,
    [KZL_UNT_GUID] nvarchar(50) NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSROWID] nvarchar(44) NULL
)
GO

-- The master-data transfer's tables (046's managers over 005's data managers and bulk saves): the settings row
-- SYS_TORDEREL ("sysdatev"), the company structure (companies, branches, subject groups, cost centres, each linked to
-- its company by KZL_UNT_LINK), the court references of case files, client groups and employees; the functions the
-- inserts ask for a new key.
CREATE TABLE [dbo].[SYS_TORDEREL] (
    [FACH] bit NULL,
    [STAMMDATEN] int NULL,
    [DDMA_ABLAGEMASKE] nvarchar(100) NULL,
    [TORDEREL_VERSION] nvarchar(50) NULL,
    [FUB_PA_MUSS_CHECK] bit NULL,
    [FUB_PE_MUSS_CHECK] bit NULL,
    [FUB_POSTAUS_CHECK] bit NULL,
    [FUB_POSTEIN_CHECK] bit NULL,
    [BUILD] nvarchar(50) NULL,
    [PA_READONLY_CHECK] bit NULL,
    [PA_ZENTRAL_CHECK] bit NULL,
    [STANDARD_KST] nvarchar(10) NULL,
    [STANDARD_NL] nvarchar(10) NULL,
    [STANDARD_SACHGEBIET] nvarchar(10) NULL,
    [STANDARD_UNTERNEHMEN] nvarchar(10) NULL,
    [ORDER_MA] nvarchar(50) NULL,
    [PHX_UEBERNAHME_DATUM] datetime NULL,
    [SCHEME] nvarchar(50) NULL,
    [PH_MANDANT_ID] nvarchar(10) NULL,
    [PH_MANDANT_NR] nvarchar(50) NULL,
    [PH_MANDANT_BEZ] nvarchar(100) NULL,
    [PH_AUFTRAG_AJ_NR] nvarchar(50) NULL,
    [PH_AUFTRAG_BEZ] nvarchar(100) NULL,
    [FREMDAKTEN] bit NULL,
    [COPYGERBEZEICHNUNG1] bit NULL,
    [MOBILE_EXTENSION] bit NULL,
    [GUID_ID_ABGLEICH] bit NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL
)
GO

-- The settings row the DMS installation writes: master data from the central master-data service (ZMSD), in- and
-- outbound on, no case-file sync yet.
INSERT INTO [dbo].[SYS_TORDEREL] ([FACH], [STAMMDATEN], [TORDEREL_VERSION], [FUB_POSTAUS_CHECK], [FUB_POSTEIN_CHECK], [BUILD],
    [PA_READONLY_CHECK], [PA_ZENTRAL_CHECK], [FREMDAKTEN], [COPYGERBEZEICHNUNG1], [MOBILE_EXTENSION], [GUID_ID_ABGLEICH],
    [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE])
    VALUES (0, 1, '1.0', 1, 1, '1', 0, 0, 0, 0, 0, 1, '2020-01-01 00:00:00', 'SETUP', 0)
GO

CREATE TABLE [dbo].[N_KZL_UNTERNEHMEN] (
    [KZL_UNT_ID] int NOT NULL,
    [KZL_UNT_BEZ] nvarchar(100) NULL,
    [KZL_UNT_HKZ] nvarchar(1) NULL,
    [KZL_UNT_NR] nvarchar(50) NULL,
    [KZL_UNT_GUID] nvarchar(50) NULL,
    [KZL_UNT_ACL] nvarchar(255) NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSROWID] nvarchar(44) NULL
)
GO

CREATE TABLE [dbo].[N_KZL_NL] (
    [KZL_NL_ID] nvarchar(10) NOT NULL,
    [KZL_NL_BEZ] nvarchar(100) NULL,
    [KZL_NL_NR] nvarchar(50) NULL,
    [KZL_UNT_LINK] int NULL,
    [KZL_NL_GUID] nvarchar(50) NULL,
    [KZL_NL_ACL] nvarchar(255) NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSROWID] nvarchar(44) NULL
)
GO

CREATE TABLE [dbo].[N_KZL_SACHGEBIET] (
    [KZL_SG_ID] nvarchar(10) NOT NULL,
    [KZL_SG_BEZ] nvarchar(100) NULL,
    [KZL_SG_NR] nvarchar(50) NULL,
    [KZL_UNT_LINK] int NULL,
    [KZL_SG_GUID] nvarchar(50) NULL,
    [KZL_SG_ACL] nvarchar(255) NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSROWID] nvarchar(44) NULL
)
GO

CREATE TABLE [dbo].[N_KZL_KST] (
    [KZL_KST_ID] nvarchar(10) NOT NULL,
    [KZL_KST_BEZ] nvarchar(100) NULL,
    [KZL_KST_NR] nvarchar(50) NULL,
    [KZL_UNT_LINK] int NULL,
    [KZL_KST_GUID] nvarchar(50) NULL,
    [KZL_KST_ACL] nvarchar(255) NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSROWID] nvarchar(44) NULL
)
GO

CREATE TABLE [dbo].[N_RA_GER_AZ] (
    [RA_AKTEN_NR] nvarchar(50) NULL,
    [RA_GER_AZ] nvarchar(100) NULL,
    [RA_GER_AZ_GUID] nvarchar(50) NULL,
    [RA_RUBRUM] nvarchar(255) NULL,
    [RA_REGISTER_NR] nvarchar(50) NULL,
    [RA_AKTEN_LFD_NR] int NULL,
    [RA_AKTEN_JAHR] int NULL,
    [RA_AKTEN_STANDORT] int NULL,
    [RA_AKTEN_U_STANDORT] int NULL,
    [RA_AKTEN_NR_GER_AZ] nvarchar(150) NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSROWID] nvarchar(44) NULL
)
GO

CREATE TABLE [dbo].[N_MANDANT_GRUPPE] (
    [MANDANT_GRUPPE] nvarchar(50) NULL,
    [MANDANT_GRUPPE_ACL] nvarchar(255) NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSROWID] nvarchar(44) NULL
)
GO

CREATE TABLE [dbo].[N_PERSONAL] (
    [MANDANT_ID] nvarchar(10) NULL,
    [MANDANT_NR] nvarchar(50) NULL,
    [PERSONAL_AUSTRITT] datetime NULL,
    [PERSONAL_EINTRITT] datetime NULL,
    [PERSONAL_GEBURT] datetime NULL,
    [PERSONAL_NAME] nvarchar(100) NULL,
    [PERSONAL_NR] nvarchar(50) NULL,
    [PERSONAL_GUID] nvarchar(50) NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSROWID] nvarchar(44) NULL
)
GO

-- The units (Referate) of the lawyer transfer.
CREATE TABLE [dbo].[N_RA_REFERAT] (
    [RA_REFERAT] nvarchar(100) NULL,
    [RA_REFERAT_NR] nvarchar(50) NULL,
    [RA_REFERAT_GUID] nvarchar(50) NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSROWID] nvarchar(44) NULL
)
GO

-- The document types the master-data transfer (/BATCH GESAMT) replaces with the accounting system's: inbound
-- document types, outbound types and outbound document types.
CREATE TABLE [dbo].[N_PE_DOKUART] (
    [PE_DOKUART_FRI_CHECK] nvarchar(1) NULL,
    [PE_DOKUART_NR] int NULL,
    [PE_DOKUART_BEZ] nvarchar(50) NULL,
    [PE_DOKUART_GUID] nvarchar(36) NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSROWID] nvarchar(44) NOT NULL
)
GO

CREATE TABLE [dbo].[N_PA_ART] (
    [PA_ART_BEZ] nvarchar(50) NULL,
    [PA_ART_AKTIV] nvarchar(1) NULL,
    [PA_ART_GUID] nvarchar(36) NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSROWID] nvarchar(44) NOT NULL
)
GO

CREATE TABLE [dbo].[N_PA_DOKUART] (
    [PA_DOKUART_NR] int NULL,
    [PA_DOKUART_BEZ] nvarchar(50) NULL,
    [PA_DOKUART_GUID] nvarchar(36) NULL,
    [SYSTIMESTAMP] datetime NULL,
    [SYSMODIFYUSER] nvarchar(50) NULL,
    [SYSINDEXSTATE] int NULL,
    [SYSROWID] nvarchar(44) NOT NULL
)
GO

-- The DMS's named settings (the transfer's TransClientXml, TransOrderXml, TransCaseFileXml: bulk save on 1).
CREATE TABLE [dbo].[u_dms_eigenschaften] (
    [eigenschaft] nvarchar(255) NULL,
    [wert] nvarchar(255) NULL
)
GO

-- Deletes the rows of a table whose key column repeats another row's, keeping the first (by row id); called for the
-- units by their number (N_RA_REFERAT, RA_REFERAT_NR), the one table it is asked for.
CREATE PROCEDURE [TORDEREL].[p_dms_DeleteDuplicates] (@table nvarchar(128), @column nvarchar(128))
AS
BEGIN
    IF @table = 'N_RA_REFERAT' AND @column = 'RA_REFERAT_NR'
        DELETE FROM [dbo].[N_RA_REFERAT]
            WHERE [RA_REFERAT_NR] IS NOT NULL
              AND [SYSROWID] NOT IN (SELECT MIN([SYSROWID]) FROM [dbo].[N_RA_REFERAT] GROUP BY [RA_REFERAT_NR]);
END
GO

-- A new key of 10 characters from a new GUID (client, branch, subject group and cost-centre inserts without one).
CREATE FUNCTION [TORDEREL].[fn_dms_GenerateId] (@guid uniqueidentifier)
RETURNS varchar(10)
AS
BEGIN
    RETURN UPPER(LEFT(REPLACE(CAST(@guid AS varchar(36)), '-', ''), 10))
END
GO

-- A new client key (the clients' bulk insert, one per row).
CREATE FUNCTION [TORDEREL].[fn_dms_GenerateId_MandantID] ()
RETURNS varchar(10)
AS
BEGIN
    RETURN UPPER(LEFT(REPLACE(CAST(NEWID() AS varchar(36)), '-', ''), 10))
END
GO

-- The next free company number (company inserts without one).
CREATE FUNCTION [TORDEREL].[fn_dms_GetNextFree_KZL_UNT_ID] ()
RETURNS int
AS
BEGIN
    RETURN (SELECT ISNULL(MAX([KZL_UNT_ID]), 0) + 1 FROM [dbo].[N_KZL_UNTERNEHMEN])
END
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

CREATE TABLE [dbo].[XSUSR] (
    [ID] int NULL,
    [DISPLAYNAME] nvarchar(100) NULL,
    [FULLNAME] nvarchar(255) NULL,
    [FLAGS] int NULL,
    [PASSWD] nvarchar(100) NULL,
    [GROUPS] nvarchar(255) NULL,
    [SYSINDEXSTATE] int NULL
)
GO

CREATE TABLE [dbo].[XSGRP] (
    [ID] int NULL,
    [FULLNAME] nvarchar(255) NULL,
    [DISPLAYNAME] nvarchar(255) NULL,
    [DESCRIPTION] nvarchar(255) NULL,
    [SYSINDEXSTATE] int NULL
)
GO

CREATE TABLE [dbo].[XSACL] (
    [ID] int NULL,
    [ACLNAME] nvarchar(255) NULL,
    [DESCRIPTION] nvarchar(255) NULL
)
GO

-- The issues the data-quality plug-ins found per document (the migration's data-quality inspection counts the open
-- ones, State other than 2, per plug-in and document table).
CREATE TABLE [dbo].[P_DATENQUALITAET_DOKUMENT] (
    [PlugInId] int NULL,
    [DDCNAME] nvarchar(50) NULL,
    [XXSYSID] int NULL,
    [State] int NULL
)
GO

-- The archive's revision chain: each revision row names the older document UID (XSOURCE) a newer one (XDEST)
-- replaced, for a document row (DOCROWID) of an object type (3 = document).
CREATE TABLE [dbo].[XREVISE] (
    [XSOURCE] nvarchar(32) NULL,
    [XDEST] nvarchar(32) NULL,
    [OBJECTTYPE] int NULL,
    [DOCROWID] nvarchar(44) NULL,
    [SYSTIMESTAMP] datetime NULL
)
GO

CREATE VIEW [TORDEREL].[v_dms_GetNewGUID] AS SELECT NEWID() AS new_id
GO
