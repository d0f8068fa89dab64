/*
 * Gives the error-report view access to the migration error report and to the migration action
 * list. GetReport fetches the report from CommunicationWorkItem. The add and remove methods pass
 * the given list straight through to it, with no checks of their own.
 */
using System.Collections.Generic;
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Migration.Wizard.Workflow
{
  public class MigrationErrorReportWorkItem : ReportBaseWorkItem<MigrationErrorReport>
  {
    [InjectionConstructor]
    public MigrationErrorReportWorkItem([ServiceDependency] IMessagingManager messagingManager)
          : base(messagingManager)
    { }

    protected override string MessageTopic
    {
      // Topic string handed to the base class. It differs from the state-update topic used by
      // MigrationReportWorkItem.
      get => "LAN:/torderel/dms/migration/errors/update";
    }

    public void AddDocumentsToMigrationActionList(IList<MigrationDocument> documentsToAdd)
    {
      CommunicationWorkItem.AddDocumentsToMigrationActionList(documentsToAdd);
    }

    public void RemoveDocumentsFromMigrationActionList(
        IList<MigrationDocument> documentsToRemove)
    {
      CommunicationWorkItem.RemoveDocumentsFromMigrationActionList(documentsToRemove);
    }

    protected override MigrationErrorReport GetReport()
    {
      return CommunicationWorkItem.GetMigrationErrorReport();
    }
  }
}
