/*
 * Shows the action wait dialog modally: the dialog runs the configured action off the UI thread
 * and publishes CloseActionWaitDialog when it has finished, which closes the window and lets
 * ShowDialog return, or throw what the action threw.
 */
using System;
using System.Runtime.ExceptionServices;
using PeldeRel.Migration.Wizard.Base.Interface;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Base.Workflow;

public class ActionWaitDialogWorkItem : UIWorkItem
{
    private WindowWorkspace _workspace;
    private ISmartPart _smartPart;
    private Exception _actionException;

    public void ShowDialog(ActionWaitDialogConfiguration configuration)
    {
        Guard.ArgumentNotNull(configuration, nameof(configuration));

        State[StateKeys.ActionWaitDialogView.Configuration] = configuration;
        _workspace = new WindowWorkspace();
        _smartPart = Services.Get<ISmartPartManager>(true).AddNewSmartPart(SmartPartKeys.ActionWaitDialogView, SmartPartKeys.ActionWaitDialogView, this);
        _workspace.Show(_smartPart);

        // What the action threw reaches the caller once the dialog has closed.
        if (_actionException != null)
        {
            ExceptionDispatchInfo.Capture(_actionException).Throw();
        }
    }

    [EventSubscription(EventKeys.CloseActionWaitDialog, ThreadOption.UserInterface)]
    public void OnCloseActionWaitDialog(object sender, EventArgs e)
    {
        _actionException = (e as DataEventArgs<Exception>)?.Data;
        _workspace?.Close(_smartPart);
    }
}
