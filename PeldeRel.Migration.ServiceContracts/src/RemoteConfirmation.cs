/*
 * Represents a named checkbox as a key and its checked state.
 */
namespace PeldeRel.Migration.ServiceContracts
{
    public class RemoteConfirmation
    {
        public string Key { get; set; }
        public bool IsChecked { get; set; }
    }
}
