// Stand-in for the new DMS: a file-number area to create from the migration (business objects' master data).
namespace PeldeRel.Base.Interface.Dto.BoMigration
{
    using System;

    public class BoMigrationFileNumberAreaDto
    {
        public string Area { get; set; }

        public string Description { get; set; }
    }
}
