using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
  /// <summary>
  /// Defines the <see cref="DocReferences" />
  /// </summary>
  [DmsDataModelTableName("P_DOCUMENT_REFERENCES")]
  [DmsDto(typeof(IDocReferences))]
  public class DocReferences : DmsBaseDto, IDocReferences
  {
    #region Public Properties

    /// <summary>
    /// Gets or sets the UniqueDokIdOrXhdoc
    /// </summary>
    [DmsDataModelMapping("UNIQUE_DOK_ID_XHDOC")]
    public string UniqueDokIdOrXhdoc { get; set; }

    /// <summary>
    /// Gets or sets a Quelle
    /// </summary>
    [DmsDataModelMapping("QUELLE")]
    public string Quelle { get; set; }

    /// <summary>
    /// Gets or sets a Status
    /// </summary>
    [DmsDataModelMapping("STATUS")]
    public int Status { get; set; }

    /// <summary>
    /// Gets or sets the Retrycount
    /// </summary>
    [DmsDataModelMapping("RETRYCOUNT")]
    public int Retrycount { get; set; }

    /// <summary>
    /// Gets or sets a DokuNr
    /// </summary>
    [DmsDataModelMapping("DOKU_NR")]
    public int DokuNr { get; set; }

    /// <summary>
    /// Gets or sets a Message
    /// </summary>
    [DmsDataModelMapping("Message")]
    public string Message { get; set; }

    #endregion
  }
}
