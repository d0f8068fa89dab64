// Stand-in for the new DMS: an event (topic) record of the business objects (master data).
namespace PeldeRel.Base.Interface.Dto.Bo
{
    using System;

    public class BoEventDto
    {
        public Guid ExternerSchluessel { get; set; }
        public DateTime SyncTime { get; set; }
    }
}
