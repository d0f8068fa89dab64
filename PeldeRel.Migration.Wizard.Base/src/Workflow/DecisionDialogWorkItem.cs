/*
 * Shows the decision dialog modally in a window of its own and returns the key of the button the
 * user clicked (null when the window was closed otherwise).
 */
using PeldeRel.Migration.Wizard.Base.Interface;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Interface.Workflow;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.Windows.Forms;

namespace PeldeRel.Migration.Wizard.Base.Workflow;

public class DecisionDialogWorkItem : UIWorkItem, IActionHandler
{
    private WindowWorkspace _workspace;
    private ISmartPart _smartPart;

    public string Result { get; private set; }

    public string ShowDialog(DecisionDialogConfiguration configuration)
    {
        Guard.ArgumentNotNull(configuration, nameof(configuration));

        State[StateKeys.DecisionDialogView.Configuration] = configuration;
        _workspace = new WindowWorkspace();
        _smartPart = Services.Get<ISmartPartManager>(true).AddNewSmartPart(SmartPartKeys.DecisionDialogView, SmartPartKeys.DecisionDialogView, this);
        _workspace.Show(_smartPart);
        return Result;
    }

    public void ExecuteAction(string actionKey, object parameter)
    {
        Result = actionKey;
        _workspace?.Close(_smartPart);
    }
}
