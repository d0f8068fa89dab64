using System;
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
  /// <summary>
  /// Defines the <see cref="RecordState" />
  /// </summary>
  [DmsDataModelTableName("N_BELEG_STATUS")]
  [DmsDto(typeof(IRecordState))]
  public class RecordState : DmsBaseDto, IRecordState
  {
    #region Public Properties

    /// <summary>
    /// Gets or sets the Identifier
    /// </summary>
    [DmsDataModelMapping("BELEG_STATUS_ID")]
    public int Identifier { get; set; }

    /// <summary>
    /// Gets or sets the Name
    /// </summary>
    [DmsDataModelMapping("BELEG_STATUS_BEZ")]
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the Context
    /// </summary>
    [DmsDataModelMapping("BELEG_STATUS_KONTEXT")]
    public string Context { get; set; }

    /// <summary>
    /// Gets or sets the ContextLink
    /// </summary>
    [DmsDataModelMapping("BELEG_STATUS_KOLI")]
    public string ContextLink { get; set; }

    /// <summary>
    /// Gets or sets the Default
    /// </summary>
    [DmsDataModelMapping("BELEG_STATUS_STANDARD")]
    public string Default { get; set; }

    /// <summary>
    /// Gets or sets the SortOrder
    /// </summary>
    [DmsDataModelMapping("BELEG_STATUS_REIHENFOLGE")]
    public int SortOrder { get; set; }

    /// <summary>
    /// Gets or sets the ReadOnly
    /// </summary>
    [DmsDataModelMapping("BELEG_STATUS_NICHTEDITIERBAR")]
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
