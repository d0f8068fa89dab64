/*
 * Supplies activation reports to the shared report base. The base refreshes whenever a message
 * arrives on MessageTopic, and GetReport fetches the current activation report from the
 * communication work item.
 */
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.ServiceModel;

namespace PeldeRel.Migration.Wizard.Workflow;

public class ActivationReportWorkItem : ReportBaseWorkItem<ActivationReport>
{
    protected override string MessageTopic => "LAN:/torderel/dms/migration/activation/update";

    [InjectionConstructor]
    public ActivationReportWorkItem([ServiceDependency] IMessagingManager messagingManager)
        : base(messagingManager)
    {
    }

    protected override ActivationReport GetReport()
    {
        return CommunicationWorkItem.GetActivationReport();
    }
}
