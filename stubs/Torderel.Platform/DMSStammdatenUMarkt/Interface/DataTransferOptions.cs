// Stand-in for the UMarkt master-data transfer plug-in's interface (DMSStammdatenUMarkt.Interface): what one data transfer takes over.
namespace DMSStammdatenUMarkt.Interface
{
    using System;

    public class DataTransferOptions
    {
        /// <summary>Take over business partners (only the one of GeschaeftspartnerKontoNr where that is set).</summary>
        public bool GeschaeftspartnerEnabled { get; set; }

        public int GeschaeftspartnerKontoNr { get; set; }

        /// <summary>The company's number in the DMS.</summary>
        public int MandantNr { get; set; }

        /// <summary>The company's key in the accounting system.</summary>
        public Guid MandantGuid { get; set; }
    }
}
