/*
 * Runs a configured action off the UI thread and raises ActionFinished when it ends. The
 * configuration arrives through a state key and is forwarded to a lazily created view model, and
 * RunAction later reads the action from it.
 */
#region

using System;
using System.Threading.Tasks;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Presentation.ActionWaitDialog.ViewModels;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;

#endregion

namespace PeldeRel.Migration.Wizard.Base.Presentation.ActionWaitDialog
{
    public class ActionWaitDialogController : Controller
    {
        #region private variables

        private ActionWaitDialogViewModel _actionWaitDialogViewModel;
        #endregion
        #region public properties

        public ActionWaitDialogViewModel ActionWaitDialogViewModel => _actionWaitDialogViewModel ?? (_actionWaitDialogViewModel = new ActionWaitDialogViewModel());

        #endregion
        #region events 
        public event EventHandler ActionFinished;

        #endregion
        #region state changes

        [State("PeldeRel.Migration.Wizard.Base.Presentation.StateKeys.ActionWaitDialogView.Configuration")]
        public ActionWaitDialogConfiguration ActionWaitDialogConfiguration
        {
            get => ActionWaitDialogViewModel.ActionWaitDialogConfiguration;
            set => ActionWaitDialogViewModel.SetActionWaitDialogConfiguration(value);
        }

        [StateChanged("PeldeRel.Migration.Wizard.Base.Presentation.StateKeys.ActionWaitDialogView.Configuration", ThreadOption.UserInterface)]
        public void OnActionWaitDialogConfigurationChanged(object sender, StateChangedEventArgs args)
        {
            // A null argument, or a value of another type, passes null on to the view model.
            ActionWaitDialogConfiguration = args?.NewValue as ActionWaitDialogConfiguration;
        }

        public void RunAction()
        {
            // The action is read only when the task starts, so the configuration must already be
            // set. The continuation runs whether the action completed or threw, and passes what
            // it threw (null when it completed) with ActionFinished. It is scheduled with
            // TaskScheduler.Current, which is the thread pool when RunAction is called from the UI
            // thread, so ActionFinished is not raised on the UI thread.
            Task.Run(() =>
            {
                // run the action. ONLY GUI blocking methods here!
                ActionWaitDialogConfiguration.Action.Invoke();
            }).ContinueWith(task =>
            {
                ActionFinished?.Invoke(this, new DataEventArgs<Exception>(task.Exception?.InnerException));
            });
        }

        #endregion
    }
}
