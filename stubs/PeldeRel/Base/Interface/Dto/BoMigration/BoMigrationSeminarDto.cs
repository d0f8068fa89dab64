// Stand-in for the new DMS: a seminar to create from the migration (business objects' master data).
namespace PeldeRel.Base.Interface.Dto.BoMigration
{
    using System;

    public class BoMigrationSeminarDto
    {
        public string SeminarId { get; set; }

        public string Name { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public DateTime? PlannedDeletionDate { get; set; }

        public string SeminarKey { get; set; }

        public Guid TypeId { get; set; }

        public string Source { get; set; }
    }
}
