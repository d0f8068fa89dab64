/*
 * Holds the note dialog's values as a service registered under IDmsNoteDialogStateHandler, so the dialog's view model
 * and the service that shows it read and write the same values. Reset drops them.
 */
namespace Torderel.PeldeRel.AppComponents.Business.Microparts
{
    using Torderel.Framework.PlugInModel;
    using Torderel.PeldeRel.Shared.Interfaces;
    using PrivateMicroparts = Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts;

    [Service(typeof(PrivateMicroparts.IDmsNoteDialogStateHandler))]
    public sealed class DmsNoteDialogStateHandler : DmsBaseMicropartService, PrivateMicroparts.IDmsNoteDialogStateHandler
    {
        public NoteDialogMode Mode { get; set; }

        public string ModifyStamp { get; set; }

        public string Number { get; set; }

        public string Subject { get; set; }

        public string OriginalNoteText { get; set; }

        public string ResultingNoteText { get; set; }

        public void Reset()
        {
            this.Mode = default(NoteDialogMode);
            this.ModifyStamp = this.Number = this.Subject = this.OriginalNoteText = this.ResultingNoteText = null;
        }
    }
}
