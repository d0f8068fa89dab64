/*
 * Runs fixed SQL scalar queries that count users and documents in the legacy DMS database, count
 * documents in the new DMS database and read the data set ID. Each public method opens its own
 * connection handler and binds a SqlCommand to that handler's connection and transaction. It then
 * runs the command through CommandExecutionService.ExecuteScalar and casts the scalar to int. The
 * user and document counts first call IsBrvEncoded and pick either the encoded or the plain
 * statement.
 */
using PeldeRel.Migration.Service.Interface.Data;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;
using System.Data.SqlClient;
using PeldeRel.HelperLibrary.Interface.Data;

namespace PeldeRel.Migration.Service.Data
{
    /// <summary>
    /// Typ mit den Methoden zum Prüfen auf Validate Backup
    /// </summary>
    [ServiceAttribute(typeof(IMigrationValidationController))]
    public class MigrationValidationController : ControllerBase, IMigrationValidationController
    {
        /// <summary>
        /// Used when IsBrvEncoded reports encoding. Counts XSUSR rows that have bit value 16 set in
        /// FLAGS and leaves out the display names Cloudinstall and Admin; in T-SQL the &amp; is
        /// evaluated before the comparison.
        /// </summary>
        private const string GetCountOfDmsClassicActivatedSystemsEncodedStatement =
            "SELECT COUNT(*) FROM XSUSR WHERE FLAGS & 16 > 0 AND DISPLAYNAME <> 'Cloudinstall' AND DISPLAYNAME <> 'Admin'";

        /// <summary>
        /// Plain variant with the same exclusions, but it counts rows where that FLAGS bit is
        /// clear.
        /// </summary>
        private const string GetCountOfDmsClassicActivatedSystemsNotEncodedStatement =
            "SELECT COUNT(*) FROM XSUSR WHERE FLAGS & 16 = 0 AND DISPLAYNAME <> 'Cloudinstall' AND DISPLAYNAME <> 'Admin'";

        /// <summary>
        /// Counts XSUSR rows with SYSINDEXSTATE up to 65000 whose PASSWD starts with a dollar sign
        /// and whose GROUPS starts with one or is NULL. Any count above zero selects the encoded
        /// statements.
        /// </summary>
        private const string IsBrvEncodedStatement =
            "SELECT COUNT(*) FROM XSUSR WHERE SYSINDEXSTATE <= 65000 AND PASSWD LIKE '$%' AND(GROUPS LIKE '$%' OR GROUPS IS NULL)";

        /// <summary>
        /// Counts I_ARCHIV rows with SYSINDEXSTATE below 65000 whose XXSYSID has at least one ACL
        /// entry where MULTIVAL is 0 or equals the ID of a user or group with SYSINDEXSTATE up to
        /// 65000.
        /// </summary>
        private const string GetCountOfDmsClassicIArchivDocumentsNotEncodedStatement =
            "SELECT COUNT(*) FROM I_ARCHIV WHERE SYSINDEXSTATE < 65000 AND XXSYSID IN (SELECT DISTINCT MULTISYSID FROM I_ARCHIVSYSACLUSERLIST WHERE MULTIVAL = 0 OR MULTIVAL IN(SELECT ID FROM XSUSR WHERE SYSINDEXSTATE <= 65000) OR MULTIVAL IN (SELECT ID FROM XSGRP WHERE SYSINDEXSTATE <= 65000))";

        /// <summary>
        /// Same count, but user and group IDs are XORed with 0x8916 before they are matched against
        /// MULTIVAL, so ID 1 matches a stored MULTIVAL of 0x8917; a MULTIVAL of 0 still matches
        /// directly.
        /// </summary>
        private const string GetCountOfDmsClassicIArchivDocumentsEncodedStatement =
            "SELECT COUNT(*) FROM I_ARCHIV WHERE SYSINDEXSTATE < 65000 AND XXSYSID IN (SELECT DISTINCT MULTISYSID FROM I_ARCHIVSYSACLUSERLIST WHERE MULTIVAL = 0 OR MULTIVAL IN(SELECT ID ^ 0x8916 FROM XSUSR WHERE SYSINDEXSTATE <= 65000) OR MULTIVAL IN (SELECT ID ^ 0x8916 FROM XSGRP WHERE SYSINDEXSTATE <= 65000))";

        /// <summary>
        /// Same rule as the I_ARCHIV statements, applied to I_BELEG and I_BELEGSYSACLUSERLIST; the
        /// next statement is its XOR variant.
        /// </summary>
        private const string GetCountOfDmsClassicIBelegDocumentsNotEncodedStatement =
            "SELECT COUNT(*) FROM I_BELEG WHERE SYSINDEXSTATE < 65000 AND XXSYSID IN (SELECT DISTINCT MULTISYSID FROM I_BELEGSYSACLUSERLIST WHERE MULTIVAL = 0 OR MULTIVAL IN(SELECT ID FROM XSUSR WHERE SYSINDEXSTATE <= 65000) OR MULTIVAL IN (SELECT ID FROM XSGRP WHERE SYSINDEXSTATE <= 65000))";

        private const string GetCountOfDmsClassicIBelegDocumentsEncodedStatement =
            "SELECT COUNT(*) FROM I_BELEG WHERE SYSINDEXSTATE < 65000 AND XXSYSID IN (SELECT DISTINCT MULTISYSID FROM I_BELEGSYSACLUSERLIST WHERE MULTIVAL = 0 OR MULTIVAL IN(SELECT ID ^ 0x8916 FROM XSUSR WHERE SYSINDEXSTATE <= 65000) OR MULTIVAL IN (SELECT ID ^ 0x8916 FROM XSGRP WHERE SYSINDEXSTATE <= 65000))";

        /// <summary>
        /// Counts every row of [TORDEREL].[u_dok_dokumente] without a filter, using the connection
        /// from CreateDokorgDbConnection.
        /// </summary>
        private const string GetCountOfPeldeRelDocumentsStatement =
            "SELECT COUNT(*) FROM [TORDEREL].[u_dok_dokumente]";

        /// <summary>
        /// Returns the wert of the property row named in the statement with its hyphens removed, so
        /// '12-34' becomes '1234'. When no such row exists, the fixed number 572944270 is returned
        /// instead.
        /// </summary>
        private const string GetDatenbestandsIdFromDmsClassicStatement =
            "SELECT CASE WHEN EXISTS (SELECT wert FROM u_dms_eigenschaften WHERE eigenschaft='SaperionSerNr')THEN REPLACE((SELECT wert FROM u_dms_eigenschaften WHERE eigenschaft='SaperionSerNr'),'-','') ELSE 572944270 END AS Datenbestandsid";

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="workItem">workItem</param>
        public MigrationValidationController(WorkItem workItem)
            : base(workItem)
        {
        }

        /// <summary>
        /// Methode zum Prüfen auf BRV Verschlüsselung
        /// </summary>
        /// <returns>Wert größer 0, wenn BRV verschlüsselt ist</returns>
        public int IsBrvEncoded()
        {
            // Returns the raw count, and callers treat any value above zero as encoded.
            using (IConnectionHandler connectionHandler = ConnectionController.CreateDmsClassicConnection())
            {
                using (SqlCommand statement = new SqlCommand(IsBrvEncodedStatement, connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                {
                    return (int) CommandExecutionService.ExecuteScalar(statement);
                }
            }
        }

        /// <inheritdoc />
        public int GetCountOfDmsClassicActivatedSystems()
        {
            using (IConnectionHandler connectionHandler = ConnectionController.CreateDmsClassicConnection())
            {
                // The check runs again on every call, through its own connection handler, while
                // this method's handler is already open; its answer picks the statement.
                if (IsBrvEncoded() > 0)
                {
                    using (SqlCommand statement = new SqlCommand(GetCountOfDmsClassicActivatedSystemsEncodedStatement, connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                    {
                        return (int)CommandExecutionService.ExecuteScalar(statement);
                    }
                }
                else
                {
                    using (SqlCommand statement = new SqlCommand(GetCountOfDmsClassicActivatedSystemsNotEncodedStatement, connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                    {
                        return (int)CommandExecutionService.ExecuteScalar(statement);
                    }
                }
            }
        }

        /// <inheritdoc />
        public int GetCountOfDmsClassicIArchivDocuments()
        {
            using (IConnectionHandler connectionHandler = ConnectionController.CreateDmsClassicConnection())
            {
                // The same check decides here, so the XOR on user and group IDs is applied only
                // when the user table reports encoding.
                if (IsBrvEncoded() > 0)
                {
                    using (SqlCommand statement = new SqlCommand(GetCountOfDmsClassicIArchivDocumentsEncodedStatement, connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                    {
                        return (int)CommandExecutionService.ExecuteScalar(statement);
                    }
                }
                else
                {
                    using (SqlCommand statement = new SqlCommand(GetCountOfDmsClassicIArchivDocumentsNotEncodedStatement, connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                    {
                        return (int)CommandExecutionService.ExecuteScalar(statement);
                    }
                }
            }
        }

        /// <inheritdoc />
        public int GetCountOfDmsClassicIBelegDocuments()
        {
            using (IConnectionHandler connectionHandler = ConnectionController.CreateDmsClassicConnection())
            {
                // The choice between the two I_BELEG statements follows the same check.
                if (IsBrvEncoded() > 0)
                {
                    using (SqlCommand statement = new SqlCommand(GetCountOfDmsClassicIBelegDocumentsEncodedStatement, connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                    {
                        return (int)CommandExecutionService.ExecuteScalar(statement);
                    }
                }
                else
                {
                    using (SqlCommand statement = new SqlCommand(GetCountOfDmsClassicIBelegDocumentsNotEncodedStatement, connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                    {
                        return (int)CommandExecutionService.ExecuteScalar(statement);
                    }
                }
            }
        }

        /// <inheritdoc />
        public int GetCountOfPeldeRelDocuments()
        {
            // The only query that runs on the new system's connection, so no encoding check
            // applies.
            using (var connectionHandler = ConnectionController.CreateDokorgConnection())
            {
                using (var statement = new SqlCommand(GetCountOfPeldeRelDocumentsStatement, connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                {
                    return (int)CommandExecutionService.ExecuteScalar(statement);
                }
            }
        }

        /// <inheritdoc />
        public int GetDatenbestandsIdFromDmsClassic()
        {
            // Reads from the legacy DMS connection, and the scalar is cast to int in the same way
            // as the counts.
            using (var connectionHandler = ConnectionController.CreateDmsClassicConnection())
            {
                using (var statement = new SqlCommand(GetDatenbestandsIdFromDmsClassicStatement, connectionHandler.SqlConnection, connectionHandler.SqlTransaction))
                {
                    return (int)CommandExecutionService.ExecuteScalar(statement);
                }
            }
        }
    }
}
