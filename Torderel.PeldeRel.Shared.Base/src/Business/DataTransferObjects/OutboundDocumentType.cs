/*
 * Maps one row of N_PA_DOKUART (outbound document types: number, name, GUID) plus the shared system columns.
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
  [DmsDataModelTableName("N_PA_DOKUART")]
  [DmsDto(typeof(IOutboundDocumentType))]
  public class OutboundDocumentType : DmsBaseDto, IOutboundDocumentType
  {
    /// <summary>
    /// Number is an int, so an unset instance reports 0, never null.
    /// </summary>
    [DmsDataModelMapping("PA_DOKUART_NR")]
    public int Number { get; set; }

    [DmsDataModelMapping("PA_DOKUART_BEZ")]
    public string Name { get; set; }

    [DmsDataModelMapping("PA_DOKUART_GUID")]
    public string Guid { get; set; }

    /// <summary>
    /// The four system columns are non-nullable or plain text, so an unset timestamp reads as
    /// DateTime.MinValue.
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
