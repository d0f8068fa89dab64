// Stand-in for the new DMS: a person record of the business objects (master data).
namespace PeldeRel.Base.Interface.Dto.Bo
{
    using System;

    public class BoPersonDto
    {
        public Guid Externerschluessel { get; set; }
        public DateTime SyncTime { get; set; }
    }
}
