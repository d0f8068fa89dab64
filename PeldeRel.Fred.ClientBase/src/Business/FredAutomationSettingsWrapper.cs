/*
 * The user's Fred automation settings that IFredAutomationSettingsManager reads, keeps and writes:
 * whether analysis is on at start-up and how recognised values treat filled index fields.
 */
namespace PeldeRel.Fred.ClientBase.Business
{
    public class FredAutomationSettingsWrapper
    {
        public bool ActiveOnStartUp { get; set; }

        public OverwriteIndexDataBehavior OverwriteIndexDataBehavior { get; set; }
    }
}
