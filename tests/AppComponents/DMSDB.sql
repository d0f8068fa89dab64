-- The document-type tables of the DMS database that the master-data transfer fills (tests/AppComponentsTests.cs).
CREATE TABLE [dbo].[N_PE_DOKUART] ([PE_DOKUART_FRI_CHECK] nvarchar(1) NULL, [PE_DOKUART_NR] int NULL, [PE_DOKUART_BEZ] nvarchar(50) NULL,
    [PE_DOKUART_GUID] nvarchar(36) NULL, [SYSTIMESTAMP] datetime NULL, [SYSMODIFYUSER] nvarchar(50) NULL, [SYSINDEXSTATE] int NULL, [SYSROWID] nvarchar(32) NOT NULL);
CREATE TABLE [dbo].[N_PA_DOKUART] ([PA_DOKUART_NR] int NULL, [PA_DOKUART_BEZ] nvarchar(50) NULL, [PA_DOKUART_GUID] nvarchar(36) NULL,
    [SYSTIMESTAMP] datetime NULL, [SYSMODIFYUSER] nvarchar(50) NULL, [SYSINDEXSTATE] int NULL, [SYSROWID] nvarchar(32) NOT NULL);
CREATE TABLE [dbo].[N_PA_ART] ([PA_ART_BEZ] nvarchar(50) NULL, [PA_ART_AKTIV] nvarchar(1) NULL, [PA_ART_GUID] nvarchar(36) NULL,
    [SYSTIMESTAMP] datetime NULL, [SYSMODIFYUSER] nvarchar(50) NULL, [SYSINDEXSTATE] int NULL, [SYSROWID] nvarchar(32) NOT NULL);
INSERT INTO [dbo].[N_PE_DOKUART] ([PE_DOKUART_FRI_CHECK], [PE_DOKUART_NR], [PE_DOKUART_BEZ], [PE_DOKUART_GUID], [SYSTIMESTAMP], [SYSMODIFYUSER], [SYSINDEXSTATE], [SYSROWID])
    VALUES ('N', 99, 'Veraltet', '00000000-0000-0000-0000-000000000099', '2020-01-01 00:00:00', 'ALT', 0, 'OLD1');
-- The archive documents the recycle-bin actions move, restore and purge (SYSINDEXSTATE above 65000: in the recycle bin).
CREATE TABLE [dbo].[I_ARCHIV] ([XXSYSID] int NOT NULL, [XHDOC] nvarchar(50) NULL, [UNIQUE_DOK_ID] nvarchar(36) NULL,
    [SYSINDEXSTATE] int NULL, [SYSTIMESTAMP] datetime NULL, [SYSMODIFYUSER] nvarchar(50) NULL, [SYSROWID] nvarchar(44) NULL);
-- Who may see which archive document (the document data manager reads only those of the user's ids).
CREATE TABLE [dbo].[I_ARCHIVSysACLUserList] ([MULTISYSID] int NOT NULL, [MULTIVAL] int NOT NULL);
-- The DMS users (the signed-in user's id is the one the access lists name).
CREATE TABLE [dbo].[XSUSR_SCHEMA] ([ID] int NOT NULL, [ANMELDENAME] nvarchar(100) NULL, [EMAIL] nvarchar(100) NULL, [KURZNAME] nvarchar(50) NULL,
    [LANGNAME] nvarchar(100) NULL, [VOLLNAME] nvarchar(100) NULL, [VORNAME] nvarchar(100) NULL, [NUKO] nvarchar(50) NULL, [NUKO_KUERZEL] nvarchar(50) NULL,
    [NUKO_NACHNAME] nvarchar(100) NULL, [NUKO_VORNAME] nvarchar(100) NULL, [PNR] nvarchar(50) NULL, [USER_STATUS] nvarchar(50) NULL,
    [SYSTIMESTAMP] datetime NULL, [SYSMODIFYUSER] nvarchar(50) NULL, [SYSINDEXSTATE] int NULL, [SYSROWID] nvarchar(32) NULL);
-- The persons the person browse dialog lists (the columns 005's person data manager reads).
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
);
