/*
 * The COM interface INoteDialogService of NoteDialogComWrapperService, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using System.Collections;
using System.Runtime.InteropServices;
using System;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.Shared.Interop.Adapter.ServiceFacades
{
    [ComVisible(true)]
    public interface INoteDialogService
    {
        bool Init(string bemerkung, string dateTimeStamp, NoteDialogMode mode);

        void SetTitle(string title);

        void SetBetreff(string subject);

        void SetDokNr(string documentNumber);

        void SetNotizText(string noteText);

        NoteDialogResult ShowNotiz(bool showModal);

        void Dispose();
    }
}
