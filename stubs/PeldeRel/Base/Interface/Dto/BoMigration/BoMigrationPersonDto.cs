// Stand-in for the new DMS: a person to create from the migration (business objects' master data).
namespace PeldeRel.Base.Interface.Dto.BoMigration
{
    using System;

    public class BoMigrationPersonDto
    {
        public string CodeNumber { get; set; }

        public string Name { get; set; }

        public string City { get; set; }

        public string Street { get; set; }

        public string Debtor { get; set; }

        public Guid TypeId { get; set; }

        public bool IsMember { get; set; }

        public string PersonId { get; set; }

        public DateTime? PlannedDeletionDate { get; set; }

        public string Source { get; set; }
    }
}
