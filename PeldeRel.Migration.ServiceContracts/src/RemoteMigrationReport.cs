/*
 * Reports the state of a migration. It covers context, state and progress, timing, read-only mode,
 * a schedule, several document statistics and confirmations. Every reference-typed member except
 * Context is created lazily on first read. Clone builds a new report with the scalar values copied
 * and each of those members cloned in turn.
 */
using System;
using System.Runtime.Serialization;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.ServiceContracts.Interface;

namespace PeldeRel.Migration.ServiceContracts
{
    public class RemoteMigrationReport : ICloneable<RemoteMigrationReport>
    {
        /// <summary>
        /// The excluded and changed statistics reuse the error-statistics type but have separate
        /// fields. Each of the three therefore counts independently.
        /// </summary>
        private RemoteDocumentStatistics _documentStatistics;
        private RemoteDocumentErrorStatistics _documentErrorStatistics;
        private RemoteDocumentErrorStatistics _documentExcludedStatistics;
        private RemoteDocumentErrorStatistics _documentChangedStatistics;
        private RemoteSchedule _schedule;

        public RemoteMigrationContext Context { get; set; }
        public RemoteMigrationState State { get; set; }
        public RemoteMigrationProgressState ProgressState { get; set; }
        public int ProgressCurrentRun { get; set; }
        public int ProgressCurrentBlocks { get; set; }
        public RemoteReadOnlyMode ReadOnlyMode { get; set; }
        public bool IsFirstMigrationFinished { get; set; }
        /// <summary>
        /// DateTime and TimeSpan are value types, so the Clone assignments copy them.
        /// </summary>
        public DateTime PlannedStartDate { get; set; }
        public DateTime FinishingDate { get; set; }
        public TimeSpan TotalTimeElapsed { get; set; }
        public TimeSpan TimeLeft { get; set; }
        public bool IsMittelstand { get; set; }

        public RemoteSchedule Schedule
        {
            get { return _schedule ?? (_schedule = new RemoteSchedule()); }
            set { _schedule = value; }
        }
        public RemoteDocumentStatistics DocumentStatistics
        {
            get { return _documentStatistics ?? (_documentStatistics = new RemoteDocumentStatistics()); }
            set { _documentStatistics = value; }
        }
        public RemoteDocumentErrorStatistics DocumentErrorStatistics
        {
            get { return _documentErrorStatistics ?? (_documentErrorStatistics = new RemoteDocumentErrorStatistics()); }
            set { _documentErrorStatistics = value; }
        }
        public RemoteDocumentErrorStatistics DocumentExcludedStatistics
        {
            get { return _documentExcludedStatistics ?? (_documentExcludedStatistics = new RemoteDocumentErrorStatistics()); }
            set { _documentExcludedStatistics = value; }
        }
        public RemoteDocumentErrorStatistics DocumentChangedStatistics
        {
            get { return _documentChangedStatistics ?? (_documentChangedStatistics = new RemoteDocumentErrorStatistics()); }
            set { _documentChangedStatistics = value; }
        }

        private RemoteExtendedConfirmationsCollection _confirmations;
        [DataMember]
        public RemoteExtendedConfirmationsCollection Confirmations
        {
            get { return _confirmations ?? (_confirmations = new RemoteExtendedConfirmationsCollection()); }
            set { _confirmations = value; }
        }

        /// <summary>
        /// Clone reads Schedule, the statistics and Confirmations through their getters. Any of
        /// them still null on the source is therefore first created empty on the source itself,
        /// then cloned.
        /// </summary>
        public RemoteMigrationReport Clone()
        {
            // Context and the state values are assigned rather than cloned. If any is a reference
            // type, the report and its copy share that instance. The confirmation list is a new
            // list of copied items, so checking one in the copy leaves the source unchanged.
            var output = new RemoteMigrationReport
            {
                Context = Context,
                State = State,
                ProgressState = ProgressState,
                ProgressCurrentRun = ProgressCurrentRun,
                ProgressCurrentBlocks = ProgressCurrentBlocks,
                PlannedStartDate = PlannedStartDate,
                ReadOnlyMode = ReadOnlyMode,
                IsFirstMigrationFinished = IsFirstMigrationFinished,
                FinishingDate = FinishingDate,
                TotalTimeElapsed = TotalTimeElapsed,
                TimeLeft = TimeLeft,
                IsMittelstand = IsMittelstand,
                Schedule = Schedule.Clone(),
                DocumentStatistics = DocumentStatistics.Clone(),
                DocumentErrorStatistics = DocumentErrorStatistics.Clone(),
                DocumentExcludedStatistics = DocumentExcludedStatistics.Clone(),
                DocumentChangedStatistics = DocumentChangedStatistics.Clone(),
                Confirmations = Confirmations.Clone()
            };
            return output;
        }
    }
}
