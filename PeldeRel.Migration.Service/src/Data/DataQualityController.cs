/*
 * Counts open data-quality issues per area and reads the date of the last analysis from the
 * classic DMS database. Each public count method passes a fixed plug-in id to GetNumberOfIssues.
 * That method runs one COUNT query per name in _ddcNames, each on its own connection, and adds the
 * results. GetLastRun reads a single text property and parses it, falling back to
 * DateTime.MinValue. The class holds no state beyond constant ids and the name list, so its
 * methods may be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using PeldeRel.Migration.Service.Interface.Data;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.OpCodes;

namespace PeldeRel.Migration.Service.Data
{
    /// <summary>
    /// Controller zum Zugriff auf Daten des DataQualityControllers service.
    /// </summary>
    [Service(typeof (IDataQualityController))]
    public class DataQualityController : ControllerBase, IDataQualityController
    {
        /// <summary>
        /// The analysis date is kept as text in a property table, so GetLastRun has to parse it.
        /// </summary>
        private const string GetLastRunStatement = @"SELECT [wert] FROM [dbo].[u_dms_eigenschaften] WHERE [eigenschaft] = 'DQ.AnalyzeDate'";

        /// <summary>
        /// Counts the rows for one plug-in id and one DDC name, leaving out rows whose State is 2.
        /// Every area count uses this statement.
        /// </summary>
        private const string GetNumberOfIssuesForDdcStatement =
            @"SELECT COUNT(*) FROM [dbo].[P_DATENQUALITAET_DOKUMENT] WHERE PlugInId = @plugInId AND DDCNAME = @ddcName AND State <> 2";

        /// <summary>
        /// Each id below is the PlugInId value that the matching public count method passes to
        /// GetNumberOfIssues. Changing one changes which rows that area counts.
        /// </summary>
        private readonly int _stammdatenPlugInId = 2;
        private readonly int _arpPlugInId = 1;
        private readonly int _erledigerPlugInId = 9;
        private readonly int _vmPlugInId = 7;
        private readonly int _vjPlugInId = 6;
        private readonly int _statusPlugIn = 5;
        private readonly int _deletedMandantData = 11;

        /// <summary>
        /// Every issue count is summed over exactly these DDC names, so rows with any other DDCNAME
        /// are never counted. Each name added here adds one query to every count call.
        /// </summary>
        private readonly IList<string> _ddcNames = new List<string>
            {
                "I_ARCHIV",
                "I_BELEG",
                "I_KAMMER",
                "I_EMAIL"
            };


        /// <summary>
        /// Initializes a new instance of the <see cref="DataQualityController"/> class.
        /// </summary>
        /// <param name="workItem">WorkItem des Service.</param>
        public DataQualityController(WorkItem workItem) : base(workItem)
        {
        }

        /// <summary>
        /// Gibt die Zeit des letzten Runs der Datenqualitätsanalyse zurück.
        /// </summary>
        /// <returns>Datum des letzten Runs der Datenqualitätsanalyse.</returns>
        public DateTime GetLastRun()
        {
            using (var connectionHandler = ConnectionController.CreateDmsClassicConnection())
            using (
                var command = new SqlCommand(GetLastRunStatement, connectionHandler.SqlConnection,
                    connectionHandler.SqlTransaction))
            {
                DateTime lastRunTime;

                // A missing row and a non-string value both become an empty string, which TryParse
                // then rejects.
                var lastRunString = CommandExecutionService.ExecuteScalar(command) as string ?? string.Empty;

                // Parsing uses the current culture of the service process, so the stored text must
                // match that culture's date format. Any failure, including an empty value, yields
                // DateTime.MinValue as the marker for no usable date.
                return DateTime.TryParse(lastRunString, CultureInfo.CurrentCulture, DateTimeStyles.None, out lastRunTime)
                    ? lastRunTime
                    : DateTime.MinValue;
            }
        }

        /// <summary>
        /// Gibt die Anzahl der Fehler im Stammdatenbereich zurück.
        /// </summary>
        /// <returns>Anzahl der Fehler im Stammdatenbereich.</returns>
        public int GetStammdatenErrorCount()
        {
            return GetNumberOfIssues(_stammdatenPlugInId);
        }

        /// <summary>
        /// Gibt die Anzahl der Fehler im ARP-Bereich zurück.
        /// </summary>
        /// <returns>Anzahl der Fehler im ARP-Bereich.</returns>
        public int GetNumberOfArpErrors()
        {
            return GetNumberOfIssues(_arpPlugInId);
        }

        /// <summary>
        /// Gibt die Anzahl der Fehler im Erledigerbereich zurück.
        /// </summary>
        /// <returns>Anzahl der Fehler im Erledigerbereich.</returns>
        public int GetErledigerErrorCount()
        {
            return GetNumberOfIssues(_erledigerPlugInId);
        }

        /// <summary>
        /// Gibt die Anzahl der Fehler im VM-Bereich zurück.
        /// </summary>
        /// <returns>Anzahl der Fehler im VM-Bereich.</returns>
        public int GetVmErrorCount()
        {
            return GetNumberOfIssues(_vmPlugInId);
        }

        /// <summary>
        /// Gibt die Anzahl der Fehler im VJ-Bereich zurück.
        /// </summary>
        /// <returns>Anzahl der Fehler im VJ-Bereich.</returns>
        public int GetVjErrorCount()
        {
            return GetNumberOfIssues(_vjPlugInId);
        }

        /// <summary>
        /// Gets the Number if Status-Errors.
        /// </summary>
        /// <returns>Number of Status-Errors.</returns>
        public int GetStatusErrorCount()
        {
            return GetNumberOfIssues(_statusPlugIn);
        }

        /// <summary>
        /// Gibt die Anzahl der Fehler im DeletedMandantData-Bereich zurück.
        /// </summary>
        /// <returns>Anzahl der Fehler im DeletedMandantData-Bereich.</returns>
        public int GetDeletedMandantDataErrorCount()
        {
            return GetNumberOfIssues(_deletedMandantData);
        }

        /// <summary>
        /// Gibt die Anzahl der Probleme im angeforderten Bereich zurück.
        /// </summary>
        /// <param name="plugInId">Id des PlugIns für welches die Fehler abgefragt werden sollen.</param>
        /// <returns>Anzahl der Probleme im angeforderten Bereich.</returns>
        public int GetNumberOfIssues(int plugInId)
        {
            // Example: if the four DDC names yield 3, 0, 5 and 1 open rows for the given plug-in
            // id, the result is 9.
            var issueCount = 0;

            foreach (var ddcName in _ddcNames)
            {
                // Each call opens its own connection and runs its own query, so one count costs
                // one round trip per DDC name.
                issueCount += GetNumberOfIssuesForDdc(plugInId, ddcName);
            }

            return issueCount;
        }

        private int GetNumberOfIssuesForDdc(int plugInId, string ddcName)
        {
            // Uses the classic DMS connection, unlike the other controllers, which call
            // CreateConnection.
            using (var connectionHandler = ConnectionController.CreateDmsClassicConnection())
            using (
                var command = new SqlCommand(GetNumberOfIssuesForDdcStatement, connectionHandler.SqlConnection,
                    connectionHandler.SqlTransaction))
            {
                // The parameter names are given without the @ prefix; SqlClient still matches them
                // to @plugInId and @ddcName in the statement.
                command.Parameters.AddWithValue("plugInId", plugInId);
                command.Parameters.AddWithValue("ddcName", ddcName);

                // COUNT(*) returns an int and always yields one row, even when nothing matches, so
                // the cast gets 0 rather than null in that case.
                var issueCount = (int) CommandExecutionService.ExecuteScalar(command);

                return issueCount;
            }
        }
    }
}
