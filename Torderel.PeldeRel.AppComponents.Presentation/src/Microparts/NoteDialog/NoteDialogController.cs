/*
 * Builds the note dialog's view model from the work item's state handler. When the dialog ends, it
 * stores the result in the work item state and writes the view model back to that handler.
 */
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.Microparts;
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.AppComponents.Presentation.Microparts.NoteDialog
{
  public sealed class NoteDialogController : MicropartBaseController
  {
    public NoteDialogViewModel ViewModel
    {
      get;
      set;
    }

    internal IDmsNoteDialogStateHandler StateHandler
    {
      get
      {
        if (_stateHandler == null)
        {
          _stateHandler = WorkItem.Services.Get<IDmsNoteDialogStateHandler>();
        }

        return _stateHandler;
      }
    }

    internal void InitializeModelData()
    {
      ViewModel = NoteDialogViewModel.FromStateHandlerModel(StateHandler);
    }

    internal void OnDialogHasEnded(NoteDialogResult result)
    {
      // ViewModel is set only by InitializeModelData, which must run before this.
      WorkItem.State["Microparts.State.DialogResult"] = result;

      ViewModel.ToStateHandler(StateHandler);
    }

    private IDmsNoteDialogStateHandler _stateHandler;
  }
}
