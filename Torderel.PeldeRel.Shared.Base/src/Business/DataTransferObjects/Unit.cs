/*
 * Maps one N_RA_REFERAT row onto IUnit through the column attributes: the unit's name, its integer
 * number and its GUID, plus the system columns shared by the DMS tables (timestamp, modifying
 * user, index state and row id).
 */
using System;
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
  /// <summary>
  /// A lawyer's unit (Referat): the master data's number, name and GUID, kept in N_RA_REFERAT.
  /// </summary>
  [DmsDataModelTableName("N_RA_REFERAT")]
  [DmsDto(typeof(IUnit))]
  public class Unit : DmsBaseDto, IUnit
  {
    [DmsDataModelMapping("RA_REFERAT")]
    public string Name { get; set; }

    /// <summary>
    /// Declared as int, unlike the string numbers of the other DTOs, so the RA_REFERAT_NR column
    /// has to hold a value convertible to an integer.
    /// </summary>
    [DmsDataModelMapping("RA_REFERAT_NR")]
    public int Number { get; set; }

    [DmsDataModelMapping("RA_REFERAT_GUID")]
    public string Guid { get; set; }

    [DmsDataModelMapping("SYSTIMESTAMP")]
    public DateTime SysTimeStamp { get; set; }

    [DmsDataModelMapping("SYSMODIFYUSER")]
    public string SysModifyUser { get; set; }

    [DmsDataModelMapping("SYSINDEXSTATE")]
    public int SysIndexState { get; set; }

    /// <summary>
    /// DmsIdServicesProvider.GetNewSysRowId builds new values for this column as 44 characters: 32
    /// upper-case hex digits followed by '0' padding.
    /// </summary>
    [DmsDataModelMapping("SYSROWID")]
    public string SysRowId { get; set; }
  }
}
