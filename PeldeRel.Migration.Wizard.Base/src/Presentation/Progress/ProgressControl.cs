/*
 * Shows a headline, a progress bar and a status label stacked in one column, filled by WinForms
 * data binding from a ProgressViewModel. The owning view calls SetBindings once with the view
 * model. Later changes in that model reach the controls through the bindings. Font sizes and the
 * bar color are applied when the control loads, after the designer layout already exists.
 */
using System;
using PeldeRel.HelperLibrary.Controls.Winforms.Presentation.Common;
using PeldeRel.Migration.Wizard.Base.Presentation.Common;
using PeldeRel.Migration.Wizard.Base.Presentation.Progress.ViewModels;

namespace PeldeRel.Migration.Wizard.Base.Presentation.Progress
{
/// <summary>
/// This control is a wrapper for a progress bar with an additional description text.
/// Is used for displaying the progress bar with description in the client installation wizard
/// or in the setup.
/// </summary>
public partial class ProgressControl : System.Windows.Forms.UserControl
{
    /// <summary>
    /// Creates a new <see cref="ProgressControl"/>.
    /// </summary>
    public ProgressControl()
    {
        InitializeComponent();
    }

    /// <inheritdoc/>
    protected override void OnLoad(
        EventArgs e)
    {
        base.OnLoad(e);
        SetFontSizes();
        SetColors();
    }

    /// <summary>
    /// Binds the information of the <see cref="ProgressViewModel"/> to the <see cref="ProgressControl"/>.
    /// </summary>
    /// <param name="progressViewModel"><see cref="ProgressViewModel"/> with the information,
    /// that should be displayed.</param>
    public void SetBindings(ProgressViewModel progressViewModel)
    {
        // Each call adds four new bindings, so call it only once per control. A second call would
        // bind the same control properties twice, which WinForms rejects with an
        // ArgumentException.
        _labelTopHint.DataBindings.Add("Text", progressViewModel, "TopHintText");
        // Maximum is bound first, so a refresh of all bindings sets it before a value beyond the old maximum.
        _progressBar.DataBindings.Add("Maximum", progressViewModel, "MaxValue");
        _progressBar.DataBindings.Add("Value", progressViewModel, "CurrentValue");
        _labelCurrentRequirement.DataBindings.Add("Text", progressViewModel, "BottomHintText");
    }

    private void SetFontSizes()
    {
        GuiHelper.SetFontSize(_tableLayoutPanelRequirementsProgress);
        GuiHelper.SetFontSize(_labelTopHint);
        GuiHelper.SetFontSize(_labelCurrentRequirement);
    }

    private void SetColors()
    {
        _progressBar.ProgressColor = TorderelColors.MediumGreen;
    }
}
}
