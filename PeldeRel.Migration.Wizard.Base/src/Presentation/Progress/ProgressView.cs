/*
 * Hosts a ProgressControl centered between two equal filler rows. On load it binds that control to
 * the view model of the controller the framework injects.
 */
using System;
using System.Windows.Forms;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.PresentationModel.SmartParts;

namespace PeldeRel.Migration.Wizard.Base.Presentation.Progress
{
/// <summary>
/// This view presents a progress bar control with separate textual information.
/// </summary>
[SmartPart("PeldeRel.Migration.Wizard.Base.Presentation.ProgressView")]
public partial class ProgressView : UserControl
{
    /// <summary>
    /// Creates a new <see cref="ProgressView"/>.
    /// </summary>
    public ProgressView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The <see cref="ProgressController"/> that reacts to the View.
    /// </summary>
    [CreateNew]
    public ProgressController Controller { get; set; }

    /// <inheritdoc/>
    protected override void OnLoad(
        EventArgs e)
    {
        base.OnLoad(e);
        // Controller must be set before the view loads. Its lazily created view model is the same
        // instance that state changes update.
        _progressControl.SetBindings(Controller.ProgressViewModel);
    }

}
}
