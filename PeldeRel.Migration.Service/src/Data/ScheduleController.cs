/*
 * Persists and loads the weekly migration time plan as rows of start day, end day, start time and
 * end time in one table. Saving replaces the whole plan: every existing row is deleted, then the
 * new slots are written in one bulk copy from a DataTable built for that purpose. Loading selects
 * all rows and turns each into a time slot, converting the stored day numbers back into DayOfWeek.
 * Each database step opens its own connection handler from ControllerBase.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PeldeRel.HelperLibrary.Interface;
using PeldeRel.HelperLibrary.Interface.Data;
using PeldeRel.HelperLibrary.Interface.ExtensionTypes;
using PeldeRel.Migration.Service.Interface.Data;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Data
{
  [Service(typeof (IScheduleController))]
  public class ScheduleController : ControllerBase, IScheduleController
  {
    /// <summary>
    /// These names serve both as DataTable column names for the bulk copy and as keys when reading
    /// rows, so they must match the table's column names.
    /// </summary>
    private const string StartDayColumn = "startDay";
    private const string EndDayColumn = "endDay";
    private const string StartTimeColumn = "startTime";
    private const string EndTimeColumn = "endTime";

    private const string GetScheduleStatement = "SELECT "
                                                + "[startDay], [endDay], [startTime], [endTime] FROM [Torderel].[u_dmsmig_schedule]";

    private const string ClearScheduleStatement = "DELETE FROM "
                                                  + "[Torderel].[u_dmsmig_schedule] ";

    [InjectionConstructor]
    public ScheduleController([ServiceDependency] WorkItem workItem)
      : base(workItem)
    {
    }

    /// <summary>
    /// Rows arrive in whatever order the server returns them, because the query has no ORDER BY.
    /// </summary>
    public RemoteSchedule GetSchedule()
    {
      using (IConnectionHandler handler = ConnectionController.CreateConnection())
      {
        using (SqlCommand command = new SqlCommand(GetScheduleStatement, handler.SqlConnection,
          handler.SqlTransaction))
        {
          DataTable table = CommandExecutionService.ExecuteDataTable(command);
          return CreateSchedule(table);
        }
      }
    }

    /// <summary>
    /// The delete and the bulk copy use separate connection handlers and run as two steps. A plan
    /// with no slots leaves the table empty.
    /// </summary>
    public void SaveSchedule(RemoteSchedule schedule)
    {
      ClearSchedule();

      using (DataTable dataTable = CreateDataTableForInsert(schedule))
      {
        using (IConnectionHandler handler = ConnectionController.CreateConnection())
        {
          using (
            SqlBulkCopy bulkCopy = new SqlBulkCopy(handler.SqlConnection, SqlBulkCopyOptions.Default,
              handler.SqlTransaction))
          {
            // No column mappings are set, so SqlBulkCopy matches the DataTable's columns to the
            // destination by position. The four columns added in CreateDataTableForInsert must
            // therefore stay in the table's column order.
            bulkCopy.DestinationTableName = "[Torderel].[u_dmsmig_schedule]";
            CommandExecutionService.ExecuteWriteToServer(bulkCopy, dataTable);
          }
        }
      }
    }

    private static DataTable CreateDataTableForInsert(RemoteSchedule schedule)
    {
      // Invariant culture keeps the DataTable's culture-dependent behaviour independent of the
      // service's locale.
      var dataTable = new DataTable("u_dmsmig_schedule")
      {
        Locale = System.Globalization.CultureInfo.InvariantCulture
      };

      // Days are stored as integers: DayOfWeek.Monday is written as 1, and CreateSchedule reads 1
      // back as Monday.
      dataTable.Columns.Add(StartDayColumn, typeof (int));
      dataTable.Columns.Add(EndDayColumn, typeof (int));
      dataTable.Columns.Add(StartTimeColumn, typeof (TimeSpan));
      dataTable.Columns.Add(EndTimeColumn, typeof (TimeSpan));

      foreach (RemoteScheduleTimeSlot timeSlot in schedule.TimeSlots)
      {
        DataRow dataRow = dataTable.NewRow();
        dataRow[StartDayColumn] = timeSlot.StartDay;
        dataRow[EndDayColumn] = timeSlot.EndDay;
        dataRow[StartTimeColumn] = timeSlot.StartTime;
        dataRow[EndTimeColumn] = timeSlot.EndTime;
        dataTable.Rows.Add(dataRow);
      }

      return dataTable;
    }

    private void ClearSchedule()
    {
      using (IConnectionHandler handler = ConnectionController.CreateConnection())
      {
        using (
          SqlCommand command = new SqlCommand(ClearScheduleStatement, handler.SqlConnection, handler.SqlTransaction))
        {
          CommandExecutionService.ExecuteNonQuery(command);
        }
      }
    }

    /// <summary>
    /// Builds one slot per row in row order; an empty table yields a schedule with no slots added.
    /// </summary>
    private RemoteSchedule CreateSchedule(DataTable dataTable)
    {
      RemoteSchedule schedule = new RemoteSchedule();

      foreach (DataRow row in dataTable.Rows)
      {
        RemoteScheduleTimeSlot timeSlot = new RemoteScheduleTimeSlot
        {
          StartDay = row[StartDayColumn].ConvertTo<DayOfWeek>(),
          EndDay = row[EndDayColumn].ConvertTo<DayOfWeek>(),
          StartTime = row[StartTimeColumn].ConvertTo<TimeSpan>(),
          EndTime = row[EndTimeColumn].ConvertTo<TimeSpan>()
        };
        schedule.TimeSlots.Add(timeSlot);
      }
      return schedule;
    }
  }
}
