/*
 * Pairs a confirmation key with whether it is checked.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class ConfirmationState
    {
        public string Key { get; set; }

        public bool IsChecked { get; set; }
    }
}
