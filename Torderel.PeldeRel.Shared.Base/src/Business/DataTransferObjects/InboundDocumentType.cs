/*
 * Maps one row of N_PE_DOKUART (inbound document types: release check, number, name, GUID) plus the shared system columns.
 */
using System;
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
  /// <summary>
  /// A flat row mapping. It has no ToString override and no related objects.
  /// </summary>
  [DmsDataModelTableName("N_PE_DOKUART")]
  [DmsDto(typeof(IInboundDocumentType))]
  public class InboundDocumentType : DmsBaseDto, IInboundDocumentType
  {
    /// <summary>
    /// The release check is kept as stored text, not converted to a flag.
    /// </summary>
    [DmsDataModelMapping("PE_DOKUART_FRI_CHECK")]
    public string FriCheck { get; set; }

    /// <summary>
    /// Number is an int, so an instance whose column was never filled reports 0.
    /// </summary>
    [DmsDataModelMapping("PE_DOKUART_NR")]
    public int Number { get; set; }

    [DmsDataModelMapping("PE_DOKUART_BEZ")]
    public string Name { get; set; }

    [DmsDataModelMapping("PE_DOKUART_GUID")]
    public string Guid { get; set; }

    /// <summary>
    /// Non-nullable, so an unset timestamp shows DateTime.MinValue rather than null.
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
