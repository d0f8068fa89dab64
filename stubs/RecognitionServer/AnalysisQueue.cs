// Stand-in for the recognition server's analysis queue, which the server keeps in its PEA database (table
// smartfix.QUEUE, PeldeRel.Pea.Diag/Database/PEA.sql): one row per analysis asked for, with its result. This machine
// has no recognition engine, so an entry ends at once with the error InsidersNotAvailable, and its result is the
// analyser data that says so. The database is the connection string of the setting RecognitionServer.QueueDatabase
// (environment); without it the server keeps no queue.
namespace RecognitionServer
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
        using PeldeRel.Recognition;
    using PeldeRel.Recognition.ServiceContracts.Business;
    using PeldeRel.Recognition.ServiceContracts.BusinessObjects;
    using PeldeRel.Recognition.ServiceContracts.Interfaces;

    public static class AnalysisQueue
    {
        private const string Columns = "GUID, USERID, TIMESTAMP, LASTCHANGE, FAILEDATTEMPTS, PROGRESS, LASTEXECUTEDSTEP, STATUS, ERRORTYPE, ERRORMESSAGE, PRIORITY";

        private static string Database => Environment.GetEnvironmentVariable("RecognitionServer.QueueDatabase");

        /// <summary>Enters an analysis, tried at once: without an engine it fails before its first step.</summary>
        public static void Add(AnalyseInstruction instruction)
        {
            const string message = "The recognition server stand-in has no analysis engine.";
            var result = AnalyserDataManager.SerializeAnalyserData(new AnalyserData { State = DocumentState.Error, Error = ErrorType.InsidersNotAvailable, Item = new List<AnalyserDataItem>() });
            Execute("INSERT INTO smartfix.QUEUE (" + Columns + ", RESULT) VALUES (@p0, @p1, @p2, @p2, 1, @p3, @p4, @p5, @p6, @p7, @p8, @p9)",
                instruction.MetaData.Guid, instruction.MetaData.UserId, DateTime.Now, (int)RecognitionProgress.NotStarted,
                null, (int)RecognitionStatus.Error, (int)ErrorType.InsidersNotAvailable, message, instruction.Priority, result);
        }

        public static List<QueueEntry> Entries(string userId, RecognitionStatus status, RecognitionProgress progress, ErrorType errorType)
        {
            var entries = new List<QueueEntry>();
            if (Database == null)
            {
                return entries;
            }

            // None (and Unknown for the error) stand for any value.
            var sql = "SELECT " + Columns + " FROM smartfix.QUEUE WHERE 1 = 1" + (userId == null ? string.Empty : " AND USERID = @p0")
                + (status == RecognitionStatus.None ? string.Empty : " AND STATUS = @p1") + (progress == RecognitionProgress.None ? string.Empty : " AND PROGRESS = @p2")
                + (errorType == ErrorType.None || errorType == ErrorType.Unknown ? string.Empty : " AND ERRORTYPE = @p3") + " ORDER BY TIMESTAMP";
            using (var connection = new SqlConnection(Database))
            using (var command = Command(connection, sql, userId ?? string.Empty, (int)status, (int)progress, (int)errorType))
            {
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        entries.Add(new QueueEntry
                        {
                            Guid = reader.GetGuid(0), UserId = reader[1] as string, Timestamp = reader.GetDateTime(2), LastChange = reader.GetDateTime(3),
                            FailedAttempts = Convert.ToInt16(reader[4]), Progress = (RecognitionProgress)Convert.ToInt32(reader[5]), LastExecutedStep = reader[6] as string,
                            Status = (RecognitionStatus)Convert.ToInt32(reader[7]), ErrorType = (ErrorType)Convert.ToInt32(reader[8]), ErrorMessage = reader[9] as string,
                            Priority = Convert.ToInt16(reader[10]),
                        });
                    }
                }
            }

            return entries;
        }

        /// <summary>Back to waiting: the next try would start from the first step (with no engine here, none comes).</summary>
        public static bool Reset(Guid guid) => Execute("UPDATE smartfix.QUEUE SET STATUS = @p1, PROGRESS = @p2, ERRORTYPE = @p3, ERRORMESSAGE = NULL, FAILEDATTEMPTS = 0, LASTCHANGE = @p4 WHERE GUID = @p0",
            guid, (int)RecognitionStatus.None, (int)RecognitionProgress.NotStarted, (int)ErrorType.None, DateTime.Now) > 0;

        public static bool Delete(Guid guid) => Execute("DELETE FROM smartfix.QUEUE WHERE GUID = @p0", guid) > 0;

        private static int Execute(string sql, params object[] values)
        {
            if (Database == null)
            {
                return 0;
            }

            using (var connection = new SqlConnection(Database))
            using (var command = Command(connection, sql, values))
            {
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        private static SqlCommand Command(SqlConnection connection, string sql, params object[] values)
        {
            var command = new SqlCommand(sql, connection);
            for (var i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            }

            return command;
        }
    }
}
