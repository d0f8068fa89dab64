/*
 * Maps one row of the N_KAMMER_EREIGNIS table to typed properties, each tied to its column by a
 * DmsDataModelMapping attribute, while DmsDataModelTableName and DmsDto tie the class to its table
 * and to IEvent. The Number property reads the EREIGNIS_TYP column, not a number column. From,
 * Until and SysTimeStamp are non-nullable DateTime, so they always hold a value, DateTime.MinValue
 * when never set.
 */
using System;
using System.Globalization;
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.Framework.Diagnostics.RealTimeTracing;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
  /// <summary>
  /// Defines the <see cref="Event" />
  /// </summary>
  [DmsDataModelTableName("N_KAMMER_EREIGNIS")]
  [DmsDto(typeof(IEvent))]
  public class Event : DmsBaseDto, IEvent
  {
    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    /// <returns>A string that represents the current object.</returns>
    public override string ToString()
    {
      // Uses the runtime type name, so a subclass prints its own name. Invariant culture keeps the
      // text the same on every machine. string.Format writes null as empty, so Number "7" with a
      // null Year gives "Event;Number=7;Year=".
      return string.Format(CultureInfo.InvariantCulture, "{0};Number={1};Year={2}", GetType().Name, Number, Year);
    }

    #region Public Properties

    /// <summary>
    /// Gets or sets the Identifier
    /// </summary>
    [DmsDataModelMapping("EREIGNIS_KÜRZEL")]
    public string Identifier { get; set; }

    /// <summary>
    /// Gets or sets the Number
    /// </summary>
    [DmsDataModelMapping("EREIGNIS_TYP")]
    public string Number { get; set; }

    /// <summary>
    /// Gets or sets the Name
    /// </summary>
    [DmsDataModelMapping("EREIGNIS_GREMIUM")]
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the Year
    /// </summary>
    [DmsDataModelMapping("EREIGNIS_JAHR")]
    public string Year { get; set; }

    /// <summary>
    /// Gets or sets NameShort
    /// </summary>
    [DmsDataModelMapping("EREIGNIS_KURZ_BEZ")]
    public string NameShort { get; set; }

    /// <summary>
    /// Gets or sets NameLong
    /// </summary>
    [DmsDataModelMapping("EREIGNIS_LANG_BEZ")]
    public string NameLong { get; set; }

    /// <summary>
    /// Gets or sets the From
    /// </summary>
    [DmsDataModelMapping("EREIGNIS_DATUM")]
    public DateTime From { get; set; }

    /// <summary>
    /// Gets or sets Activ
    /// </summary>
    [DmsDataModelMapping("EREIGNIS_AKTIV")]
    public string Activ { get; set; }

    /// <summary>
    /// Gets or sets the Until
    /// </summary>
    [DmsDataModelMapping("EREIGNIS_DATUM_BIS")]
    public DateTime Until { get; set; }

    /// <summary>
    /// Gets or sets the SysTimeStamp
    /// </summary>
    [DmsDataModelMapping("SYSTIMESTAMP")]
    public DateTime SysTimeStamp { get; set; }

    /// <summary>
    /// Gets or sets the SysRowId
    /// </summary>
    [DmsDataModelMapping("SYSROWID")]
    public string SysRowId { get; set; }

    #endregion
  }
}
