/*
 * The kind of the last migration run, saved as the data-path setting "LastMigrationContext" by the
 * adapter. The scheduler reads that setting back as a RemoteMigrationContext, so each value is the
 * number of its RemoteMigrationContext.
 */
using PeldeRel.Migration.ServiceContracts;

namespace PeldeRel.Migration.Service.Interface.Workflow
{
    public enum EnumLastMigrationContext
    {
        FullMigration = RemoteMigrationContext.Full,
        MigrateMissingDocuments = RemoteMigrationContext.ErrorDocuments,
        DeltaMigration = RemoteMigrationContext.Delta,
    }
}
