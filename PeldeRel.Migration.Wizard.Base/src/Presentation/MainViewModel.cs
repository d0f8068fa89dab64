/*
 * Holds the SmartPart the main view should display and announces every assignment through
 * FirePropertyChanged.
 */
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using Torderel.Framework.PresentationModel.SmartParts;

namespace PeldeRel.Migration.Wizard.Base.Presentation;

/// <summary>
/// View model of main view.
/// </summary>
public class MainViewModel : ViewModelBase
{
    private ISmartPart _activeSmartPart;

    /// <summary>
    /// Gets the active SmartPart.
    /// </summary>
    /// <value>The active SmartPart.</value>
    public ISmartPart ActiveSmartPart
    {
        get => _activeSmartPart;
        set
        {
            // There is no equality check: every assignment, including the same part or null, is
            // announced, and MainView's setter filters out those cases.
            this._activeSmartPart = value;
            this.FirePropertyChanged("ActiveSmartPart");
        }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MainViewModel"/> class.
    /// </summary>
    public MainViewModel()
    {
    }
}
