/*
 * The legacy update options of TorriRio.CStammdaten's selective updates, handed to the rich-client master-data transfer.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.MasterDataTransfer
{
    /// <summary>
    /// A plain bag of settable values with no validation. Until set, the bools are false, the
    /// shorts 0 and the strings null.
    /// </summary>
    public class RichClientBrowsingOptions
    {
        public bool InaktiveMdt { get; set; }
        /// <summary>
        /// Held as short, so the largest value it can take is 32767. The same holds for
        /// AuftrDerLetztenNTage.
        /// </summary>
        public short MdtenDerLetztenNTage { get; set; }
        public bool ErledigteAuftraegeUebernehmen { get; set; }
        public short AuftrDerLetztenNTage { get; set; }
        public string AuftragAj { get; set; }
        public string AuftragVj { get; set; }
        public bool InaktiveUnt { get; set; }
        public bool InaktiveNl { get; set; }
        public bool InaktiveKst { get; set; }
        public bool InaktiveSg { get; set; }
        public bool Batch { get; set; }
        /// <summary>
        /// The only free-text field besides AuftragAj and AuftragVj. It is null unless a caller
        /// sets it.
        /// </summary>
        public string TitleProgress { get; set; }
        public bool ReihenfolgeAuftragVerantwNachnameVorname { get; set; }
        public bool MitarbeiterNameZweiBlanks { get; set; }
    }
}
