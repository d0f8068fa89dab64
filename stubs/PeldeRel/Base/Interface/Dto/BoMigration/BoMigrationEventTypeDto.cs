// Stand-in for the new DMS: an event type to create from the migration (business objects' master data).
namespace PeldeRel.Base.Interface.Dto.BoMigration
{
    using System;

    public class BoMigrationEventTypeDto
    {
        public string Name { get; set; }
    }
}
