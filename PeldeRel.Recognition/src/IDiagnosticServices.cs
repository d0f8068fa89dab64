/*
 * WCF contract for running the recognition service. It covers reinitializing the Smartfix
 * environment and matching tables, reading and changing configuration and tracing, checking
 * health, and inspecting or repairing the recognition queue. All operations are request-reply, so
 * even the void ones wait for the service's answer.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace PeldeRel.Recognition
{
    /// <summary>
    /// Default parameter values, such as those in GetQueueEntries, exist only for C# callers built
    /// against this interface; WCF sends every argument explicitly.
    /// </summary>
    [ServiceContract(Namespace = "http://xml.torderel.de/Dms/Recognition/v01")]
    public interface IDiagnosticServices
    {
        /// <summary>
        /// Stops the Smartfix Environment and reinitializes it with the current configuration files.
        /// Call is async. There is a subscription on the NewInformationReceived topic available to get status information.
        /// </summary>
        [OperationContract]
        IList<string> ReinitializeSmartfixAsync();

        /// <summary>
        /// Includes functionality from ReinitializeSmartfixAsync.
        /// Additionally a expert.log is written to the application path.
        /// </summary>
        [OperationContract]
        IList<string> ReinitializeSmartfixWithExpertLogAsync();

        /// <summary>
        /// These three read, write and delete one configuration dictionary value by key; the two
        /// bool results report whether the change succeeded.
        /// </summary>
        [OperationContract]
        string GetConfigDictionaryValue(ConfigDictionaryKey key);
        [OperationContract]
        bool SetConfigDictionaryValue(ConfigDictionaryKey key, string value);
        [OperationContract]
        bool DeleteConfigDictionaryEntry(ConfigDictionaryKey key);

        /// <summary>
        /// Returns a flags value, so several problems combine: DatabaseError with CcsError gives
        /// 12, and Ok (0) means no bit is set.
        /// </summary>
        [OperationContract]
        LifetimeStatus GetLifetimeStatus();

        /// <summary>
        /// Returns the database path from current configuration.
        /// </summary>
        [OperationContract]
        string GetActiveDataPath();

        /// <summary>
        /// Returns the central configuration server currently in use, the counterpart of
        /// GetActiveDataPath.
        /// </summary>
        [OperationContract]
        string GetActiveCentralConfigurationServer();

        /// <summary>
        /// Sets the Trace level.
        /// </summary>
        [OperationContract]
        bool SetTracing(int traceLevel, bool includeCategories);

        /// <summary>
        /// Resets the trace levle to the levle specified in the .config file
        /// </summary>
        [OperationContract]
        bool ResetTracing();

        /// <summary>
        /// Returns all entries in the recognition queue matching the parameters. 
        /// Every parameter is optional.
        /// </summary>
        [OperationContract]
        List<QueueEntry> GetQueueEntries(string userId = null, RecognitionStatus status = RecognitionStatus.None,
            RecognitionProgress progress = RecognitionProgress.None, ErrorType errorType = ErrorType.None);

        /// <summary>
        /// Sets the status of a queue entry back to "waiting" and resets progress parameters.
        /// </summary>
        /// <param name="guid">
        /// Specifies a queue entry.
        /// </param>
        [OperationContract]
        bool ResetRecognitionStatus(Guid guid);

        /// <summary>
        /// Removes the queue entry with the passed guid.
        /// </summary>
        [OperationContract]
        bool DeleteFromQueue(Guid guid);

        /// <summary>
        /// Reinitializes the whole matching server and reports success.
        /// ReinitializeMatchingTableAsync below returns nothing, yet as a request-reply call it
        /// still waits for the reply.
        /// </summary>
        [OperationContract]
        bool ReinitializeMatchingServer();

        /// <summary>
        /// Reinitializes one table from the MatchingDb.
        /// </summary>
        [OperationContract]
        bool ReinitializeMatchingTable(string table);

        /// <summary>
        /// Reinitializes one table from the MatchingDb.
        /// </summary>
        [OperationContract]
        void ReinitializeMatchingTableAsync(string table);

        /// <summary>
        /// Returns all categories from product.ini file.
        /// </summary>
        [OperationContract]
        List<string> GetCategories();

        /// <summary>
        /// Returns all subsystems from product.ini file.
        /// </summary>
        [OperationContract]
        List<string> GetSubsystems();

        /// <summary>
        /// Returns whether expert logging is switched on.
        /// </summary>
        [OperationContract]
        bool IsExpertLogActivated();
    }
}
