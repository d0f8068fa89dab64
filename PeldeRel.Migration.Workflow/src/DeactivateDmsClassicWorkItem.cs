/*
 * Takes the legacy DMS out of service, either by deactivating its user accounts or by cutting
 * their rights back, and in both cases it also deactivates every mail-archiving rule. All SQL runs
 * on connections opened on demand from the connection controller, and each operation opens and
 * disposes its own connection. User lists and user names come from XML files in the import folder
 * of the active data path. GetActiveDmsClassicUsers and GetSynchronizedUserName have
 * ExportXmlMetaData.exe write those files first, while the activation user file is only read if it
 * already exists.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using PeldeRel.ExtensionTypes;
using PeldeRel.Migration.Interface;
using PeldeRel.Migration.Interface.Workflow;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Workflow;

[WorkItem(typeof(IDeactivateDmsClassicWorkItem))]
[Torderel.Framework.PlugInModel.Service(typeof(IDeactivateDmsClassicWorkItem))]
public class DeactivateDmsClassicWorkItem : WorkItem, IDeactivateDmsClassicWorkItem
{
    private IDmsClassicConnectionController? _dmsClassicConnectionController;
    private Business.ISystemManager? _systemManager;

    /// <summary>
    /// Resolved from the work item's services on first use and cached in the field; the system
    /// manager below is resolved the same way.
    /// </summary>
    private IDmsClassicConnectionController DmsClassicConnectionController =>
        _dmsClassicConnectionController ??= Services.Get<IDmsClassicConnectionController>(true);

    private Business.ISystemManager SystemManager =>
        _systemManager ??= Services.Get<Business.ISystemManager>(true);

    private string ExportXmlMetadataCmd => Path.Combine(SystemManager.ProgPath, "ExportXmlMetaData.exe");

    /// <summary>
    /// These three files share the "import" subfolder of ActiveDataPath; the export tool writes the
    /// first two, and the third is only read here.
    /// </summary>
    private string ActiveDmsClassicUsersFilename =>
        Path.Combine(SystemManager.ActiveDataPath, "import", "ActiveDmsClassicUsers.xml");

    private string SynchronizedUserFilename =>
        Path.Combine(SystemManager.ActiveDataPath, "import", "SynchronizedUser.xml");

    private string ActivationUserFilename =>
        Path.Combine(SystemManager.ActiveDataPath, "import", "ActivationUser.xml");

    /// <summary>
    /// Runs the user update first, then the rule update, each on its own connection, so a failure
    /// in the first step stops the second.
    /// </summary>
    public void DeactivateDmsClassic()
    {
        DeactivateUsers();
        DeactivateEmaJobs();
    }

    /// <summary>
    /// Uses the same rule deactivation as DeactivateDmsClassic, but keeps the accounts active with
    /// reduced command groups.
    /// </summary>
    public void RemoveDmsClassicUserWritePermissions()
    {
        RemoveUserWritePermissions();
        DeactivateEmaJobs();
    }

    public System.Collections.Generic.IList<ActiveDmsClassicUser> GetActiveDmsClassicUsers()
    {
        using (Process exportProcess = new Process())
        {
            // Starts the export tool in "ActiveDmsClassicUsers" mode with the target file, then
            // waits up to 300000 ms (five minutes) before the file is read.
            exportProcess.StartInfo = ProcessHelper.GetProcessStartInfo(ExportXmlMetadataCmd, "ActiveDmsClassicUsers", ActiveDmsClassicUsersFilename);
            exportProcess.Start();
            exportProcess.WaitForExit(300000);
        }

        XmlSerializer xmlSerializer = new XmlSerializer(typeof(System.Collections.Generic.List<ActiveDmsClassicUser>));
        using (StreamReader streamReader = new StreamReader(ActiveDmsClassicUsersFilename, Encoding.UTF8))
        {
            // The file must hold an XML list of ActiveDmsClassicUser; a missing or malformed file
            // makes this throw to the caller.
            return (System.Collections.Generic.List<ActiveDmsClassicUser>)xmlSerializer.Deserialize(streamReader);
        }
    }

    /// <summary>
    /// Starts from the base UPDATE and appends one exclusion per known user name, passing the names
    /// as SQL parameters.
    /// </summary>
    private void DeactivateUsers()
    {
        using (SqlConnection dmsDbConnection = DmsClassicConnectionController.OpenDmsDbConnection())
        using (SqlCommand command = new SqlCommand(GetSqlCmdToDeactivateUsers(), dmsDbConnection))
        {
            string synchronizedUserName = GetSynchronizedUserName();
            // An empty name means the lookup failed or found nothing, so no exclusion is added.
            if (synchronizedUserName != string.Empty)
            {
                command.CommandText += " AND FULLNAME <> @userFullName";
                command.Parameters.AddWithValue("userFullName", synchronizedUserName);
            }

            string activationUserName = GetActivationUserName();
            // Example: synchronized "A" and activation "A" give one clause; activation "B" adds a
            // second clause excluding "B".
            if (activationUserName != string.Empty && activationUserName != synchronizedUserName)
            {
                command.CommandText += " AND FULLNAME <> @activationUser";
                command.Parameters.AddWithValue("activationUser", activationUserName);
            }

            command.ExecuteNonQuery();
        }
    }

    private void DeactivateEmaJobs()
    {
        using (SqlConnection sqlConnection = DmsClassicConnectionController.OpenDmsDbConnection())
        {
            // No WHERE clause, so every row of N_ELM_REGEL is flagged.
            string commandText = "UPDATE N_ELM_REGEL SET CHK_DEAKTIVIERT = 1";
            using (SqlCommand sqlCommand = new SqlCommand(commandText, sqlConnection))
            {
                try
                {
                    sqlCommand.CommandText = commandText;
                    // A SqlException here is swallowed, so the calling operation still completes
                    // after its user step.
                    sqlCommand.ExecuteNonQuery();
                }
                catch (SqlException)
                {
                }
            }
        }
    }

    private void RemoveUserWritePermissions()
    {
        using (SqlConnection dmsDbConnection = DmsClassicConnectionController.OpenDmsDbConnection())
        using (SqlCommand command = new SqlCommand(GetSqlCmdToRemoveUserWritePermissions(), dmsDbConnection))
        {
            command.ExecuteNonQuery();
        }
    }

    /// <summary>
    /// Runs the export tool in "SynchronizedUser" mode and reads a single XML-serialized string;
    /// exceptions that are not system exceptions turn into an empty name.
    /// </summary>
    private string GetSynchronizedUserName()
    {
        try
        {
            using (Process exportProcess = new Process())
            {
                exportProcess.StartInfo = ProcessHelper.GetProcessStartInfo(ExportXmlMetadataCmd, "SynchronizedUser", SynchronizedUserFilename);
                exportProcess.Start();
                exportProcess.WaitForExit(300000);
            }

            XmlSerializer xmlSerializer = new XmlSerializer(typeof(string));
            using (StreamReader streamReader = new StreamReader(SynchronizedUserFilename, Encoding.UTF8))
            {
                return (string)xmlSerializer.Deserialize(streamReader);
            }
        }
        catch (Exception exception) when (!exception.IsSystemException())
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Unlike the synchronized user, this file is never produced here; if it is absent, the result
    /// is empty.
    /// </summary>
    private string GetActivationUserName()
    {
        try
        {
            if (File.Exists(ActivationUserFilename))
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(string));
                using (StreamReader streamReader = new StreamReader(ActivationUserFilename, Encoding.UTF8))
                {
                    return (string)xmlSerializer.Deserialize(streamReader);
                }
            }

            return string.Empty;
        }
        catch (Exception exception) when (!exception.IsSystemException())
        {
            return string.Empty;
        }
    }

    private string GetSqlCmdToRemoveUserWritePermissions()
    {
        // Both variants apply to every XSACC row except the one named 'Administration'; the
        // variant depends on IsUserAdministrationCoded.
        return (IsUserAdministrationCoded() ? "UPDATE XSACC SET ALLOWEDCMDGROUPS = '$+dpTUXzc97B/'" : "UPDATE XSACC SET ALLOWEDCMDGROUPS = '101100001'")
               + " WHERE NAME <> 'Administration'";
    }

    private string GetSqlCmdToDeactivateUsers()
    {
        // The appended AND clauses in DeactivateUsers rely on this string ending with this WHERE
        // clause.
        return (IsUserAdministrationCoded() ? "UPDATE XSUSR SET FLAGS = FLAGS & 0xFFEF" : "UPDATE XSUSR SET FLAGS = FLAGS | 16") +
               " WHERE DISPLAYNAME <> 'admin' AND DISPLAYNAME <> 'Cloudinstall' AND DISPLAYNAME <> 'EMA'";
    }

    /// <summary>
    /// Opens a separate connection for each call, so each command build costs one extra query.
    /// </summary>
    private bool IsUserAdministrationCoded()
    {
        using SqlConnection sq = DmsClassicConnectionController.OpenDmsDbConnection();
        // Counts users with SYSINDEXSTATE up to 65000 whose PASSWD and GROUPS both start with '$';
        // a single match selects the first variant in both command builders.
        string sqlCmd = "SELECT COUNT(*) FROM XSUSR WHERE SYSINDEXSTATE <= 65000 AND PASSWD LIKE '$%' AND GROUPS LIKE '$%' AND GROUPS IS NOT NULL";

        using SqlCommand command = new SqlCommand(sqlCmd, sq);
        return (int)command.ExecuteScalar() > 0;
    }
}
