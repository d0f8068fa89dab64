/*
 * Keeps the users taking part in the migration in one table and maps each one to its row id. A
 * user is found by the exact combination of user id, user name and Windows user id; the Windows
 * user name is stored but is not part of that match. AddUser inserts a row and then finds the new
 * id again through GetUserId with the same three values. GetUser and GetMigrationUsers turn rows
 * back into user objects. Every call opens its own connection handler from ControllerBase.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PeldeRel.HelperLibrary.Interface;
using PeldeRel.HelperLibrary.Interface.Data;
using PeldeRel.HelperLibrary.Interface.ExtensionTypes;
using PeldeRel.Migration.Service.Interface.BusinessObjects;
using PeldeRel.Migration.Service.Interface.Data;
using PeldeRel.Migration.ServiceContracts;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Data
{
  [Service(typeof(IUserController))]
  public class UserController : ControllerBase, IUserController
  {
    /// <summary>
    /// All three values must match; a row with the same user id but a different Windows user id is
    /// not found.
    /// </summary>
    private const string GetUserIdStatement =
      "SELECT "
      + "[id] FROM [Torderel].[u_dmsmig_users] "
      + "WHERE [torderelUserId] = @torderelUserId AND [torderelUserName] = @torderelUserName AND [windowsUserId] = @windowsUserId ";

    private const string GetUserStatement =
      "SELECT "
      + "[torderelUserId], [torderelUserName], [windowsUserId], [windowsUserName] "
      + "FROM [Torderel].[u_dmsmig_users] WHERE [id] = @userId";

    private const string GetAllUsersStatement =
      "SELECT "
      + "[torderelUserId], [torderelUserName], [windowsUserId], [windowsUserName] "
      + "FROM [Torderel].[u_dmsmig_users] ";

    private const string AddUserStatement =
      "INSERT INTO [TORDEREL].[u_dmsmig_users] ([torderelUserId], [torderelUserName], [windowsUserId], [windowsUserName]) "
      + "VALUES (@torderelUserId, @torderelUserName, @windowsUserId, @windowsUserName)";

    /// <summary>
    /// These names are used both as SQL parameter names and as DataTable column names when reading
    /// rows, so they must match the table's columns.
    /// </summary>
    private const string TorderelUserId = "torderelUserId";
    private const string TorderelUserName = "torderelUserName";
    private const string WindowsUserId = "windowsUserId";
    private const string WindowsUserName = "windowsUserName";

    public UserController(WorkItem workItem)
      : base(workItem)
    {
    }

    /// <summary>
    /// Returns -1 when no row matches. A missing result, or one that is not an int, becomes null
    /// under "as int?" and falls back to -1.
    /// </summary>
    public int GetUserId(MigrationUser migrationUser)
    {
      Guard.ArgumentNotNull(migrationUser, "migrationUser");

      using (IConnectionHandler handler = ConnectionController.CreateConnection())
      {
        using (SqlCommand command = new SqlCommand(GetUserIdStatement, handler.SqlConnection, handler.SqlTransaction))
        {
          command.Parameters.AddWithValue(TorderelUserId, migrationUser.TorderelUserId);
          command.Parameters.AddWithValue(TorderelUserName, migrationUser.TorderelUserName);
          command.Parameters.AddWithValue(WindowsUserId, migrationUser.WindowsUserId);

          int? foundId = CommandExecutionService.ExecuteScalar(command) as int?;
          return foundId ?? -1;
        }
      }
    }

    /// <summary>
    /// Throws ArgumentException unless exactly one row has the given id, for example when the id
    /// does not exist.
    /// </summary>
    public MigrationUser GetUser(int userId)
    {
      using (IConnectionHandler handler = ConnectionController.CreateConnection())
      {
        using (SqlCommand command = new SqlCommand(GetUserStatement, handler.SqlConnection, handler.SqlTransaction))
        {
          command.Parameters.AddWithValue("userId", userId);

          DataTable dataTable = CommandExecutionService.ExecuteDataTable(command);

          return CreateMigrationUser(dataTable);
        }
      }
    }

    /// <summary>
    /// Reads every row, with no filter or order, into RemoteExtendedMigrationUser objects; an empty
    /// table yields an empty collection.
    /// </summary>
    public RemoteExtendedMigrationUsersCollection GetMigrationUsers()
    {
      using (IConnectionHandler handler = ConnectionController.CreateConnection())
      {
        using (SqlCommand command = new SqlCommand(GetAllUsersStatement, handler.SqlConnection, handler.SqlTransaction))
        {
          DataTable dataTable = CommandExecutionService.ExecuteDataTable(command);

          return CreateMigrationUserCollection(dataTable);
        }
      }
    }

    /// <summary>
    /// The returned id comes from a fresh lookup by the three identifying values after the insert.
    /// It is -1 only if that lookup finds no row.
    /// </summary>
    public int AddUser(MigrationUser migrationUser)
    {
      Guard.ArgumentNotNull(migrationUser, "migrationUser");

      using (IConnectionHandler handler = ConnectionController.CreateConnection())
      {
        using (SqlCommand command = new SqlCommand(AddUserStatement, handler.SqlConnection, handler.SqlTransaction))
        {
          command.Parameters.AddWithValue(TorderelUserId, migrationUser.TorderelUserId);
          command.Parameters.AddWithValue(TorderelUserName, migrationUser.TorderelUserName);
          command.Parameters.AddWithValue(WindowsUserId, migrationUser.WindowsUserId);
          // A null Windows user name is stored as an empty string; the other three values are
          // passed as they are.
          command.Parameters.AddWithValue(WindowsUserName, migrationUser.WindowsUserName ?? String.Empty);
          // The scalar result is discarded; the id is taken from the lookup below.
          CommandExecutionService.ExecuteScalar(command);
        }
      }

      return GetUserId(migrationUser);
    }

    /// <summary>
    /// Each row becomes a new object with all four columns converted to strings. This includes the
    /// Windows user name, which GetUserId never matches on.
    /// </summary>
    private RemoteExtendedMigrationUsersCollection CreateMigrationUserCollection(DataTable dataTable)
    {
      RemoteExtendedMigrationUsersCollection migrationUsersCollection = new RemoteExtendedMigrationUsersCollection();

      foreach (DataRow dataRow in dataTable.Rows)
      {
        RemoteExtendedMigrationUser migrationUser = new RemoteExtendedMigrationUser
        {
          TorderelUserId = dataRow[TorderelUserId].ConvertTo<string>(),
          TorderelUserName = dataRow[TorderelUserName].ConvertTo<string>(),
          WindowsUserId = dataRow[WindowsUserId].ConvertTo<string>(), 
          WindowsUserName = dataRow[WindowsUserName].ConvertTo<string>()
        };
        migrationUsersCollection.Add(migrationUser);
      }
      return migrationUsersCollection;
    }

    private MigrationUser CreateMigrationUser(DataTable dataTable)
    {
      const int expectedRowCount = 1;
      // Zero rows and several rows both throw. The message carries the count, for example "count
      // of rows=0" for an unknown id.
      if (dataTable.Rows.Count != expectedRowCount)
      {
        throw new ArgumentException($"No user found - count of rows={dataTable.Rows.Count}");
      }
      
      var firstRow = dataTable.Rows[0];
      var migrationUser = new MigrationUser
      {
        TorderelUserId = firstRow[TorderelUserId].ConvertTo<string>(),
        TorderelUserName = firstRow[TorderelUserName].ConvertTo<string>(),
        WindowsUserId = firstRow[WindowsUserId].ConvertTo<string>(),
        WindowsUserName = firstRow[WindowsUserName].ConvertTo<string>()
      };
      return migrationUser;
    }
  }
}
