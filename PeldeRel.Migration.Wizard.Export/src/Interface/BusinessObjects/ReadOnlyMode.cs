/*
 * Read-only levels; ReadWrite is zero and so the default value.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
  public enum ReadOnlyMode
  {
    ReadWrite,
    ConfirmationsDisabled,
    ButtonsDisabled,
  }
}
