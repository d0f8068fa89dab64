// The export wizard's own copy of 028's MigrationError (each wizard builds with its own business objects).
/*
 * Extends MigrationDocument with error data: client id and name, area, description, an IsBeleg
 * flag, the MigrationErrorType and a comment.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    public class MigrationError : MigrationDocument
    {
        public string ClientId { get; set; }

        public string ClientName { get; set; }

        public string Area { get; set; }

        public string Description { get; set; }

        public bool IsBeleg { get; set; }

        public MigrationErrorType ErrorType { get; set; }

        public string Comment { get; set; }
    }
}
