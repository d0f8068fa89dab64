namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Assignment
{
    /// <summary>
    /// This list contains the corresponding responsibility codes
    /// of the kznr in tdbzuordnung
    /// </summary>
    public static class Responsibilities
    {
        /// <summary remarks="KZNRDEVALUE_1">Followup 1</summary>
        public const string Responsible1 = "AV1";
        /// <summary remarks="KZNRDEVALUE_9">Followup 2</summary>
        public const string Responsible2 = "AV2";
        /// <summary remarks="KZNRDEVALUE_7">Partner</summary>
        public const string Partner = "PAA";
        /// <summary remarks="KZNRDEVALUE_4">Mandate Followup</summary>
        public const string MandateResponsible = "MVA";
    }
}
