-- The version table of the PEA database (PEA.mdf) that 126 reads: one row per component part and version set up,
-- the PEA core's rows named KERN_PEA; a row with status FERTIG is a finished setup.
CREATE TABLE [TORDEREL].[u_dgp_verwaltung_komponente] (
    [name] nvarchar(100) NOT NULL,
    [version] nvarchar(50) NULL,
    [status] nvarchar(20) NULL
)
GO
