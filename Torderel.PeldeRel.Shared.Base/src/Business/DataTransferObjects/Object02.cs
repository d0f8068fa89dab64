/*
 * Maps one row of N_OBJEKT_02: its id, name and the SYS* bookkeeping columns, plus the client the
 * row belongs to. The client is bound through MANDANT_ID and MANDANT_NR, with MANDANT_ID as the
 * foreign key.
 */
using System;
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
  /// <summary>
  /// Defines the <see cref="Object02" />
  /// </summary>
  [DmsDataModelTableName("N_OBJEKT_02")]
  [DmsDto(typeof(IObject02))]
  public class Object02 : DmsBaseDto, IObject02
  {
    /// <summary>
    /// Gets or sets the Identifier
    /// </summary>
    [DmsDataModelMapping("OBJEKT_02_ID")]
    public string Identifier { get; set; }

    /// <summary>
    /// Gets or sets the Name
    /// </summary>
    [DmsDataModelMapping("OBJEKT_02_BEZ")]
    public string Name { get; set; }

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
    public Int32 SysIndexState { get; set; }

    /// <summary>
    /// Gets or sets the SysRowId
    /// </summary>
    [DmsDataModelMapping("SYSROWID")]
    public string SysRowId { get; set; }


    /// <summary>
    /// Stays null until Client is first read or assigned.
    /// </summary>
    private IClient _client;

    /// <summary>
    /// Gets or sets the Client
    /// </summary>
    [DmsDataModelMappings(new[] { "MANDANT_ID", "MANDANT_NR" }, ForeignKeys = new[] { "MANDANT_ID" })]
    public IClient Client
    {
      // The first read stores the GetDto<IClient>() result, so MANDANT_ID and MANDANT_NR always
      // land on one shared client object.
      get { return _client ?? (_client = DmsServiceProvider.GetDto<IClient>()); }
      // A null assignment is replaced by a fresh client object on the next read.
      set { _client = value; }
    }
  }
}
