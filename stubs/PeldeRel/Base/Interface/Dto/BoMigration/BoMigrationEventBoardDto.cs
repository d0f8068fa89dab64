// Stand-in for the new DMS: an event board to create from the migration (business objects' master data).
namespace PeldeRel.Base.Interface.Dto.BoMigration
{
    using System;

    public class BoMigrationEventBoardDto
    {
        public string Name { get; set; }
    }
}
