/*
 * Mirrors the shared ActiveSmartPart state into MainViewModel, whose change notification drives
 * the main view's data binding. On construction it also loads two icons through the resource data
 * manager, scales them for the current DPI and publishes the dictionary on GuiHelper for use
 * elsewhere.
 */
using System.Collections.Generic;

using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.EventModel;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Migration.Wizard.Base.Presentation;

/// <summary>
/// Controller of main view for migration wizard host application.
/// </summary>
public class MainViewController : Controller
{
    private MainViewModel _mainViewModel = null;
    private IResourceDataManager _resourceDataManager;

    /// <summary>
    /// Gets the active SmartPart.
    /// </summary>
    /// <value>The active SmartPart.</value>
    [State("PeldeRel.Migration.Wizard.Presentation.Base.StateKeys.MainView.ActiveSmartPart")]
    public ISmartPart ActiveSmartPart
    {
        get => this.MainViewModel.ActiveSmartPart;
        set => this.MainViewModel.ActiveSmartPart = value;
    }

    /// <summary>
    /// Called when [active SMART part changed].
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="args">The <see cref="StateChangedEventArgs"/> instance containing the event data.</param>
    [StateChanged("PeldeRel.Migration.Wizard.Presentation.Base.StateKeys.MainView.ActiveSmartPart", ThreadOption.UserInterface)]
    public void OnActiveSmartPartChanged(object sender, StateChangedEventArgs args)
    {
        // Runs on the UI thread. A new value that is not an ISmartPart becomes null, which
        // MainView ignores, so the part already shown stays; this key string must stay identical
        // to the State key above.
        ActiveSmartPart = args.NewValue as ISmartPart;
    }

    /// <summary>
    /// Gets or sets the main view model.
    /// </summary>
    /// <value>The main view model.</value>
    public MainViewModel MainViewModel
    {
        get
        {
            // Created lazily on first read, so the state setter and the view's binding share one
            // instance; if the setter replaces it, a binding already made against the old instance
            // keeps watching the old one.
            return this._mainViewModel ?? (this._mainViewModel = new MainViewModel());
        }
        set
        {
            this._mainViewModel = value;
        }
    }


    /// <summary>
    /// Bundles icons of legal information links.
    /// </summary>
    private Dictionary<string, System.Drawing.Image> XmlLabelImages = new();

    /// <summary>
    /// Initializes a new instance of the <see cref="MainViewController"/> class.
    /// </summary>
    /// <param name="resourceDataManager">The resource data manager.</param>
    [InjectionConstructor]
    public MainViewController([ServiceDependency] IResourceDataManager resourceDataManager)
    {
        _resourceDataManager = resourceDataManager;
        // Runs during construction, so both icon resources must be resolvable through the resource
        // data manager by the time the controller is built.
        GuiHelper.XmlLabelImages = GetXmlLabelImages();
    }

    public Dictionary<string, System.Drawing.Image> GetXmlLabelImages()
    {
        // Dictionary.Add throws ArgumentException for an existing key, so this method succeeds
        // only once per instance; the constructor makes that single call.
        XmlLabelImages.Add("FI_Datei_LEXinform_ImageIcon", Torderel.Framework.Windows.Forms.DpiDrawUtil.GetScaledImageFromIcon(_resourceDataManager.Get<System.Drawing.Icon>("FI_Datei_LEXinform_ImageIcon")));
        XmlLabelImages.Add("FI_Internet_ImageIcon", Torderel.Framework.Windows.Forms.DpiDrawUtil.GetScaledImageFromIcon(_resourceDataManager.Get<System.Drawing.Icon>("FI_Internet_ImageIcon")));
        return XmlLabelImages;
    }
}
