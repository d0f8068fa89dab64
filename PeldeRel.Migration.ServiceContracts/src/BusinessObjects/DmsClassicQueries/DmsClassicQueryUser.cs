/*
 * User attached to a DmsClassicQuery, given by a display name and a full name.
 */
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects.DmsClassicQueries
{
    public class DmsClassicQueryUser
    {
        public string DisplayName { get; set; }
        public string FullName { get; set; }
    }
}
