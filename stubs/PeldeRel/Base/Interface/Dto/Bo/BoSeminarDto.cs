// Stand-in for the new DMS: a seminar record of the business objects (master data).
namespace PeldeRel.Base.Interface.Dto.Bo
{
    using System;

    public class BoSeminarDto
    {
        public Guid Externerschluessel { get; set; }
        public DateTime SyncTime { get; set; }
    }
}
