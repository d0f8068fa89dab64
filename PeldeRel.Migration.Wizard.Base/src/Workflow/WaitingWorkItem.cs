/*
 * Owns the waiting page: its smart part is made on first use, and the page shows the waiting
 * text and the clock image of the wizard's resources.
 */
using PeldeRel.Migration.Wizard.Base.Interface;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;

namespace PeldeRel.Migration.Wizard.Base.Workflow;

public class WaitingWorkItem : UIWorkItem
{
    private ISmartPart _smartPart;

    public ISmartPart SmartPart => _smartPart ??= CreateSmartPart();

    private ISmartPart CreateSmartPart()
    {
        var resourceDataManager = Services.Get<IResourceDataManager>();
        State[StateKeys.WaitingView.Configuration] = new WaitingConfiguration
        {
            WaitingText = resourceDataManager?.Get<string>(ResourceKeys.WaitingView.WaitingText),
            WaitingImage = resourceDataManager?.Get<System.Drawing.Image>(ResourceKeys.Images.ProgressTimer32X32Image)
        };

        return Services.Get<ISmartPartManager>(true).AddNewSmartPart(SmartPartKeys.WaitingView, SmartPartKeys.WaitingView, this);
    }
}
