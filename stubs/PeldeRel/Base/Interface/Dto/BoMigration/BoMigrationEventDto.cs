// Stand-in for the new DMS: an event to create from the migration (business objects' master data).
namespace PeldeRel.Base.Interface.Dto.BoMigration
{
    using System;

    public class BoMigrationEventDto
    {
        public string ShortName { get; set; }

        public string LongName { get; set; }

        public DateTime Date { get; set; }

        public DateTime? EndDate { get; set; }

        public bool IsActive { get; set; }

        public Guid TypeId { get; set; }

        public Guid BoardId { get; set; }
    }
}
