/*
 * Gathers the state of a migration: context, state, progress values, read-only mode, dates, time
 * left, schedule, document statistics, three DocumentErrorStatistics sets and the user
 * confirmations. Schedule, the statistics and the confirmations are created on first read, so
 * callers can update nested counters such as DocumentStatistics.DocumentsMigrated without null
 * checks.
 */
using System;
using System.Collections.Generic;
using PeldeRel.Migration.Wizard.Workflow;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class MigrationReport
    {
        public MigrationContext Context { get; set; }

        public MigrationState State { get; set; }

        public MigrationProgressState ProgressState { get; set; }

        public int ProgressCurrentRun { get; set; }

        public int ProgressCurrentBlocks { get; set; }

        public ReadOnlyMode ReadOnlyMode { get; set; }

        public bool IsFirstMigrationFinished { get; set; }

        /// <summary>
        /// Unset dates keep the value DateTime.MinValue, and nothing here marks them as missing.
        /// </summary>
        public DateTime PlannedStartDate { get; set; }

        public DateTime FinishingDate { get; set; }

        public TimeSpan TimeLeft { get; set; }

        public bool IsMittelstand { get; set; }

        public Schedule Schedule
        {
            // If null is assigned to any lazily created property, the next read returns a new
            // empty object and the earlier counts are gone.
            get => _schedule ?? (_schedule = new Schedule());
            set => _schedule = value;
        }

        public DocumentStatistics DocumentStatistics
        {
            get => _documentStatistics ?? (_documentStatistics = new DocumentStatistics());
            set => _documentStatistics = value;
        }

        public DocumentErrorStatistics DocumentErrorStatistics
        {
            get => _documentErrorStatistics ?? (_documentErrorStatistics = new DocumentErrorStatistics());
            set => _documentErrorStatistics = value;
        }

        /// <summary>
        /// The same DocumentErrorStatistics type serves errors, excluded documents and changed
        /// documents. Each property keeps its own instance, so the counts never mix.
        /// </summary>
        public DocumentErrorStatistics DocumentExcludedStatistics
        {
            get => _documentExcludedStatistics ?? (_documentExcludedStatistics = new DocumentErrorStatistics());
            set => _documentExcludedStatistics = value;
        }

        public DocumentErrorStatistics DocumentChangedStatistics
        {
            get => _documentChangedStatistics ?? (_documentChangedStatistics = new DocumentErrorStatistics());
            set => _documentChangedStatistics = value;
        }

        public IList<ConfirmationState> Confirmations
        {
            // The list is typed as ConfirmationState, so it can also hold
            // ExtendedConfirmationState entries that carry a user id and timestamp.
            get => _confirmations ?? (_confirmations = new List<ConfirmationState>());
            set => _confirmations = value;
        }

        private DocumentStatistics _documentStatistics;
        private DocumentErrorStatistics _documentErrorStatistics;
        private DocumentErrorStatistics _documentExcludedStatistics;
        private DocumentErrorStatistics _documentChangedStatistics;
        private IList<ConfirmationState> _confirmations;
        private Schedule _schedule;
    }
}
