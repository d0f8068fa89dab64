/*
 * Setting for one inspection action, identified by Key with an optional Parameter; Visible
 * defaults to true.
 */
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteInspectionActionConfiguration
    {
        public string Key { get; set; }
        public bool Visible { get; set; } = true;
        public string Parameter { get; set; }
    }
}
