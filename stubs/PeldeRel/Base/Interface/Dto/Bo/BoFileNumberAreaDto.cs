// Stand-in for the new DMS: a file-number area of the business objects (master data).
namespace PeldeRel.Base.Interface.Dto.Bo
{
    using System;

    public class BoFileNumberAreaDto
    {
        public int Id { get; set; }
        public Guid Externerschluessel { get; set; }
        public string Bereich { get; set; }
        public DateTime SyncTime { get; set; }
    }
}
