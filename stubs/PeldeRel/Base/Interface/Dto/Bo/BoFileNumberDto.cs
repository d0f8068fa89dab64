// Stand-in for the new DMS: a file number of the business objects, with its area.
namespace PeldeRel.Base.Interface.Dto.Bo
{
    using System;

    public class BoFileNumberDto
    {
        public Guid Externerschluessel { get; set; }

        public string Aktenzeichen { get; set; }

        public BoFileNumberAreaDto AktenzeichenBereich { get; set; }
        public DateTime SyncTime { get; set; }
    }
}
