// Stand-in for the new DMS: a file number to create from the migration (business objects' master data).
namespace PeldeRel.Base.Interface.Dto.BoMigration
{
    using System;

    public class BoMigrationFileNumberDto
    {
        public Guid FileNumberAreaId { get; set; }

        public string FileNumber { get; set; }

        public string Addition { get; set; }

        public string Description { get; set; }

        public Guid CreationUserId { get; set; }

        public Guid UserId { get; set; }

        public string CompletionProgram { get; set; }

        public DateTime? CompletionDate { get; set; }

        public DateTime? PlannedDeletionDate { get; set; }

        public Guid PersonId { get; set; }
    }
}
