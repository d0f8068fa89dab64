/*
 * Stores migration settings as key/value strings, each scoped to a data path id, in one settings
 * table. A value is read by key and data path id. It is written with a single MERGE that updates
 * the matching row or inserts a new one. All rows can be listed as MigrationSetting objects. Every
 * call opens its own connection handler from ControllerBase.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using PeldeRel.HelperLibrary.Interface;
using PeldeRel.HelperLibrary.Interface.Data;
using PeldeRel.HelperLibrary.Interface.ExtensionTypes;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.Service.Interface.Data;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Data
{
  [Service(typeof(IMigrationSettingsController))]
  public class MigrationSettingsController : ControllerBase, IMigrationSettingsController
  {
    /// <summary>
    /// Only the key forms the source row; the data path id is matched as a parameter in the ON
    /// clause, so a key can exist once for each data path id. UPDLOCK takes update locks on the
    /// target rows the MERGE reads.
    /// </summary>
    private const string SaveSettingDataPathSpecificStatement =
      "MERGE "
      + "[Torderel].[u_dmsmig_settings]"
      + " WITH ( UPDLOCK ) AS target "
      + "USING (SELECT @key AS [key]) AS source "
      + "ON source.[key] = target.[key] AND @datapathID = target.[datapathId] "
      + "WHEN MATCHED THEN UPDATE SET target.[value] = @value "
      + "WHEN NOT MATCHED THEN INSERT ([key], [value], [datapathId]) VALUES (@key, @value, @datapathId); ";

    private const string GetSettingDataPathSpecificStatement =
      "SELECT "
      + "[value] FROM [Torderel].[u_dmsmig_settings] "
      + "WHERE [key] = @key AND [datapathId] = @datapathId ";

    private const string GetAllSettingsStatement =
      "SELECT "
      + "[key], [value], [datapathId]"
      + "FROM [Torderel].[u_dmsmig_settings]";

    [InjectionConstructor]
    public MigrationSettingsController([ServiceDependency] WorkItem workItem)
      : base(workItem)
    {
    }

    /// <summary>
    /// Returns null when no row matches. The "as string" cast also turns a DBNull value into null,
    /// so a stored NULL and a missing setting look the same to callers.
    /// </summary>
    public string GetSettingDataPathSpecific(string key, int dataPathId)
    {
      using (IConnectionHandler handler = ConnectionController.CreateConnection())
      {
        using (
          SqlCommand command = new SqlCommand(GetSettingDataPathSpecificStatement, handler.SqlConnection,
            handler.SqlTransaction))
        {
          command.Parameters.AddWithValue("key", key);
          command.Parameters.AddWithValue("datapathId", dataPathId);
          return CommandExecutionService.ExecuteScalar(command) as string;
        }
      }
    }

    /// <summary>
    /// Example: saving key K with value V for data path 3 updates the row for K and 3 if it exists,
    /// else inserts it. Rows for K under other data path ids are untouched.
    /// </summary>
    public void SaveSettingDataPathSpecific(string key, string value, int dataPathId)
    {
      using (IConnectionHandler handler = ConnectionController.CreateConnection())
      {
        using (
          SqlCommand command = new SqlCommand(SaveSettingDataPathSpecificStatement, handler.SqlConnection,
            handler.SqlTransaction))
        {
          command.Parameters.AddWithValue("key", key);
          command.Parameters.AddWithValue("value", value);
          command.Parameters.AddWithValue("datapathId", dataPathId);
          CommandExecutionService.ExecuteNonQuery(command);
        }
      }
    }

    public IList<MigrationSetting> GetAllSettings()
    {
      using (IConnectionHandler handler = ConnectionController.CreateConnection())
      {
        using (
          SqlCommand command = new SqlCommand(GetAllSettingsStatement, handler.SqlConnection,
            handler.SqlTransaction))
        {
          // The DataTable is disposed only after CreateSettingsList has copied every row into new
          // MigrationSetting objects, so the returned list does not depend on it.
          using (DataTable dataTable = CommandExecutionService.ExecuteDataTable(command))
          {
            return CreateSettingsList(dataTable);
          }
        }
      }
    }

    /// <summary>
    /// Column values go through ConvertTo, so the data path id comes back as an int whatever
    /// numeric type the reader supplies.
    /// </summary>
    private static IList<MigrationSetting> CreateSettingsList(DataTable dataTable)
    {
      IList<MigrationSetting> migrationSettings = new List<MigrationSetting>();

      foreach (DataRow row in dataTable.Rows)
      {
        MigrationSetting setting = new MigrationSetting
        {
          Key = row["key"].ConvertTo<string>(),
          Value = row["value"].ConvertTo<string>(),
          DataPathId = row["datapathId"].ConvertTo<int>()
        };
        migrationSettings.Add(setting);
      }
      return migrationSettings;
    }
  }
}
