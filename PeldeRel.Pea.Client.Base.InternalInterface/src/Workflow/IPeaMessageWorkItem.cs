/*
 * The settings step that shows the PEA settings message (the settings pages open it instead of their tabs when the
 * PEA database version is not the expected one).
 */
namespace PeldeRel.Pea.Client.Base.InternalInterface.Workflow
{
    public interface IPeaMessageWorkItem : ISettingsWorkItemBase
    {
    }
}
