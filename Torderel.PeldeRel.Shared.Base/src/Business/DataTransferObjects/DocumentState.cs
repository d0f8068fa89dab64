using System;
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
  /// <summary>
  /// Defines the <see cref="DocumentState" />
  /// </summary>
  [DmsDataModelTableName("N_DOKU_STATUS")]
  [DmsDto(typeof(IDocumentState))]
  public class DocumentState : DmsBaseDto, IDocumentState
  {
    #region Public Properties

    /// <summary>
    /// Gets or sets the Identifier
    /// </summary>
    [DmsDataModelMapping("DOKU_STATUS_ID")]
    public int Identifier { get; set; }

    /// <summary>
    /// Gets or sets the Name
    /// </summary>
    [DmsDataModelMapping("DOKU_STATUS_BEZ")]
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the Context
    /// </summary>
    [DmsDataModelMapping("DOKU_STATUS_KONTEXT")]
    public string Context { get; set; }

    /// <summary>
    /// Gets or sets the ContextLink
    /// </summary>
    [DmsDataModelMapping("DOKU_STATUS_KOLI")]
    public string ContextLink { get; set; }

    /// <summary>
    /// Gets or sets the Default
    /// </summary>
    [DmsDataModelMapping("DOKU_STATUS_STANDARD")]
    public string Default { get; set; }

    /// <summary>
    /// Gets or sets the SortOrder
    /// </summary>
    [DmsDataModelMapping("DOKU_STATUS_REIHENFOLGE")]
    public int SortOrder { get; set; }

    /// <summary>
    /// Gets or sets the ReadOnly
    /// </summary>
    [DmsDataModelMapping("DOKU_STATUS_NICHTEDITIERBAR")]
    public string ReadOnly { get; set; }

    /// <summary>
    /// Gets or sets the SysTimeStamp
    /// </summary>
    [DmsDataModelMapping("SYSTIMESTAMP")]
    public DateTime SysTimeStamp { get; set; }

    /// <summary>
    /// Gets or sets the SysModifyUser
    /// </summary>
    [DmsDataModelMapping("SYSMODIFYUSER")]
    public string SysModifyUser { get; set; }

    /// <summary>
    /// Gets or sets the SysIndexState
    /// </summary>
    [DmsDataModelMapping("SYSINDEXSTATE")]
    public int SysIndexState { get; set; }

    /// <summary>
    /// Gets or sets the SysRowId
    /// </summary>
    [DmsDataModelMapping("SYSROWID")]
    public string SysRowId { get; set; }

    #endregion
  }
}
