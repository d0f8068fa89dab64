/*
 * Gives the number of documents in a delta migration and the estimated time needed to migrate
 * them.
 */
using System;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class DeltaMigrationReport
    {
        public int DocumentCount { get; set; }

        public TimeSpan EstimatedMigrationTime { get; set; }
    }
}
