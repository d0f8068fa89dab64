/*
 * Three levels: full read-write, confirmations disabled, or buttons disabled. ReadWrite is 0 and
 * the default.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public enum ReadOnlyMode
    {
        ReadWrite,
        ConfirmationsDisabled,
        ButtonsDisabled,
        None = ReadWrite
    }
}
