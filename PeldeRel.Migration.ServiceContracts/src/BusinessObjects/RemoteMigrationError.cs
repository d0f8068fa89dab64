/*
 * A migration document with an error type, a comment, client id and name, a description, an area
 * and an IsBeleg flag; these records fill the lists of RemoteMigrationErrorReport.
 */
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteMigrationError : RemoteMigrationDocument
    {
        public RemoteMigrationErrorType Type { get; set; }
        public string Comment { get; set; }
        public string ClientId { get; set; }
        public string ClientName { get; set; }
        public string Description { get; set; }
        public string Area { get; set; }
        public bool IsBeleg { get; set; }
    }
}
