/*
 * Gives the document count and estimated time for a delta migration.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteDeltaMigrationReport
    {
        public int DocumentCount { get; set; }

        public TimeSpan EstimatedMigrationTime { get; set; }
    }
}
