/*
 * Supplies activation reports: it listens for messages on the activation update topic and, on each
 * one, fetches the current report through CommunicationWorkItem. It then passes that report to its
 * observers using the logic in ReportBaseWorkItem.
 */
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Business;

using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
  public class ActivationReportWorkItem : ReportBaseWorkItem<ActivationReport>
  {
    #region Public constructors

    [InjectionConstructor]
    public ActivationReportWorkItem([ServiceDependency] IMessagingManager messagingManager)
      : base(messagingManager)
    {
    }

    #endregion

    #region Protected override properties

    /// <summary>
    /// Compared exactly with the topic name of every incoming message; messages on other topics are
    /// ignored.
    /// </summary>
    protected override string MessageTopic => "LAN:/torderel/dms/migration/activation/update";

    #endregion

    #region Protected override methods

    protected override ActivationReport GetReport()
    {
      return CommunicationWorkItem.GetActivationReport();
    }

    #endregion
  }
}
