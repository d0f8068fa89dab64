/*
 * Maps the service's delta migration estimate, a document count and an estimated migration time,
 * into the wizard's DeltaMigrationReport.
 */
using System.Diagnostics.CodeAnalysis;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Workflow.Extensions
{
  [ExcludeFromCodeCoverage]
  public static class RemoteDeltaMigrationReportExtensions
  {
    public static DeltaMigrationReport ConvertToDeltaMigrationReport(this RemoteDeltaMigrationReport remoteDeltaMigrationReport)
    {
      // A null report throws through Guard rather than yielding null, unlike the activation and
      // registration converters, which pass null through.
      Guard.ArgumentNotNull(remoteDeltaMigrationReport, nameof(remoteDeltaMigrationReport));

      return new DeltaMigrationReport
      {
        DocumentCount = remoteDeltaMigrationReport.DocumentCount,
        EstimatedMigrationTime = remoteDeltaMigrationReport.EstimatedMigrationTime
      };
    }
  }
}
