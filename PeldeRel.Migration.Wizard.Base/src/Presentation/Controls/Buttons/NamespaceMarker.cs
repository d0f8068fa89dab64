/*
 * The namespace PeldeRel.Migration.Wizard.Base.Presentation.Controls.Buttons, which the wizard imports; no class of it is in the repository.
 */
namespace PeldeRel.Migration.Wizard.Base.Presentation.Controls.Buttons
{
    internal static class NamespaceMarker
    {
    }
}
