/*
 * Gives the property-grid shape of one recognition result. Raw data such as the document bytes,
 * rotation, log path and both XML strings is hidden, while the visible fields carry German
 * captions. Each recognized field is an IInformation, which holds its value and its areas.
 */
using System.ComponentModel;

namespace PeldeRel.Pea.Diag.Business
{
    public interface IRecognitionResult
    {
        #region Properties

        [Browsable(false)]
        double RotationAngle { get; set; }
        [Browsable(false)]
        byte[] Document { get; set; }
        [DisplayName("Dokument")]
        string DocumentID { get; set; }
        [Browsable(false)]
        IInformation SenderType { get; set; }
        [DisplayName("Absender")]
        IInformation Sender { get; set; }
        [DisplayName("Dokumenttyp")]
        IInformation DocumentType { get; set; }
        [DisplayName("Mandant")]
        IInformation Client { get; set; }
        [DisplayName("Kanzlei")]
        IInformation Kanzlei { get; set; }
        [Browsable(false)]
        IInformation Taxnumber { get; set; }
        [DisplayName("Datum")]
        IInformation Date { get; set; }
        [DisplayName("Veranlagungsjahr")]
        IInformation AssessmentYear { get; set; }
        /// <summary>
        /// LogPath holds the path and stays hidden; the visible Logpfad entry is the separate
        /// LogPathButton string.
        /// </summary>
        [Browsable(false)]
        string LogPath { get; set; }
        [DisplayName("Logpfad")]
        string LogPathButton { get; set; }
        [Browsable(false)]
        string XmlStringValidation { get; set; }
        [Browsable(false)]
        string XmlStringAnalyse { get; set; }
        /// <summary>
        /// A read-only indexer keyed by property name, so that callers can read a field by its name
        /// as text.
        /// </summary>
        [Browsable(false)]
        object this[string propertyName]
        {
            get;
        }

        #endregion
    }
}
