/*
 * Shared base for this plugin's opcode classes, each of which combines COMPONENT with one Module
 * value. The members take implicit values from None 0 to IssueHandler 3, so reordering them
 * changes every opcode.
 */
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;

namespace Torderel.PeldeRel.DQTool.PlugIn.RebuildAuftragAjNr.OpCodes
{
    /// <summary>
    ///Class PlugInRebuildAuftragAjNrComponent
    /// </summary>
    public abstract class PlugInRebuildAuftragAjNrComponent : DmsApplication
    {
        protected const Component COMPONENT = Component.RebuildAuftragAjNr;

        /// <summary>
        /// Code level used inside this component.
        /// </summary>
        protected enum Module
        {
            None,
            ValidationStrategy,
            DataAccess,
            IssueHandler
        }
    }
}
