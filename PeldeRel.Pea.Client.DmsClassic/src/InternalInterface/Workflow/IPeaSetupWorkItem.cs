/*
 * The setup step of the classic DMS client's PEA settings (enable PEA, start automatically); SetupSettings are the
 * settings the step shows and changes.
 */
using PeldeRel.Pea.Client.Base.InternalInterface.BusinessObjects;
using PeldeRel.Pea.Client.Base.InternalInterface.Workflow;

namespace PeldeRel.Pea.Client.DmsClassic.InternalInterface.Workflow
{
    public interface IPeaSetupWorkItem : ISettingsWorkItemBase
    {
        IPeaSettings SetupSettings { get; }
    }
}
