/*
 * Base for the dialog and field handler trace codes, fixing the component as
 * AppComponentsServices; ReportDialogModule, NoteDialogModule and CorporateFieldHandlersModule
 * take their module from this enum.
 */
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;

namespace Torderel.PeldeRel.AppComponents.PrivateInterface.OpCodes;

public class MicropartsComponent : DmsApplication
{
        protected new const Component COMPONENT = Component.AppComponentsServices;

        protected enum Module
        {
            None = 0,
            ReportDialog = 1,
            NoteDialog = 2,
            MultiIndexDialog = 3,
            FieldHandlers = 4,
            CorporateFieldHandlers = 5,
            DataBrowseDialog = 6
        }
}
