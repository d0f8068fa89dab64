using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
  /// <summary>
  /// Defines the <see cref="PurgeCombination" />
  /// </summary>
  [DmsDataModelTableName("P_PURGE_DOC_UID_COMBINATION")]
  [DmsDto(typeof(IPurgeCombination))]
  public class PurgeCombination : DmsBaseDto, IPurgeCombination
  {
    #region Public Properties

    /// <summary>
    /// Gets or sets the UniqueDocIdOrXhdocDocument
    /// </summary>
    [DmsDataModelMapping("UNIQUE_DOK_ID_XHDOC_DOCUMENT")]
    public string UniqueDocIdOrXhdocDocument { get; set; }

    /// <summary>
    /// Gets or sets a XhdocSubdocument
    /// </summary>
    [DmsDataModelMapping("XHDOC_SUBDOCUMENT")]
    public string XhdocSubdocument { get; set; }

    /// <summary>
    /// Gets or sets a Status
    /// </summary>
    [DmsDataModelMapping("STATUS")]
    public int Status { get; set; }

    #endregion
  }
}
