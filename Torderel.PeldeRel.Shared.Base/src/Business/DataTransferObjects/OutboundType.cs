/*
 * Maps one row of N_PA_ART (outbound types: name, active flag, GUID) plus the shared system columns.
 */
using System;
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
  /// <summary>
  /// A flat row mapping without ToString override or related objects.
  /// </summary>
  [DmsDataModelTableName("N_PA_ART")]
  [DmsDto(typeof(IOutboundType))]
  public class OutboundType : DmsBaseDto, IOutboundType
  {
    [DmsDataModelMapping("PA_ART_BEZ")]
    public string Name { get; set; }

    /// <summary>
    /// The activity flag is kept as the stored text, not a bool, so callers compare its text
    /// themselves.
    /// </summary>
    [DmsDataModelMapping("PA_ART_AKTIV")]
    public string Active { get; set; }

    [DmsDataModelMapping("PA_ART_GUID")]
    public string Guid { get; set; }

    /// <summary>
    /// An unset timestamp reads as DateTime.MinValue, since the property is not nullable.
    /// </summary>
    [DmsDataModelMapping("SYSTIMESTAMP")]
    public DateTime SysTimeStamp { get; set; }

    [DmsDataModelMapping("SYSMODIFYUSER")]
    public string SysModifyUser { get; set; }

    [DmsDataModelMapping("SYSINDEXSTATE")]
    public int SysIndexState { get; set; }

    [DmsDataModelMapping("SYSROWID")]
    public string SysRowId { get; set; }
  }
}
