/*
 * A confirmation as exported: key, caption, checked flag, user name and a preformatted timestamp.
 * The timestamp stays null when it is not set, and is then absent from the XML.
 */
namespace PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects
{
    public class Confirmation
    {
        public string Key { get; set; }

        public string DisplayName { get; set; }

        public bool IsChecked { get; set; }

        public string TorderelUserName { get; set; }

        public string Timestamp { get; set; }
    }
}
