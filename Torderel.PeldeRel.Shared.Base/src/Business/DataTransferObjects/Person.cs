/*
 * Maps one row of N_PERSON to typed properties, each tied to its column by a DmsDataModelMapping
 * attribute. The class is registered as the data object for IPerson. Yes/no style columns, Member
 * and Activ, are kept as strings exactly as stored, so no conversion to bool happens here.
 * DeletionDate and SysTimeStamp are non-nullable DateTime, so a row without a deletion date still
 * reads as DateTime.MinValue once set from a default. ToString shows only the type name and
 * Number, which comes from PERSON_KENNUMMER.
 */
using System;
using System.Globalization;
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
  /// <summary>
  /// Defines the <see cref="Person" />
  /// </summary>
  [DmsDataModelTableName("N_PERSON")]
  [DmsDto(typeof(IPerson))]
  public class Person : DmsBaseDto, IPerson
  {
    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    /// <returns>A string that represents the current object.</returns>
    public override string ToString()
    {
      // Uses the invariant culture and the runtime type name. A Number of "A12" gives
      // "Person;Number=A12", and a null Number gives "Person;Number=".
      return string.Format(CultureInfo.InvariantCulture, "{0};Number={1}", GetType().Name, Number);
    }

    #region Public Properties

    /// <summary>
    /// Gets or sets the Identifier
    /// </summary>
    [DmsDataModelMapping("PERSON_ID")]
    public string Identifier { get; set; }

    /// <summary>
    /// Gets or sets the Acl
    /// </summary>
    [DmsDataModelMapping("PERSON_ACL")]
    public string Acl { get; set; }

    /// <summary>
    /// Gets or sets the Number
    /// </summary>
    [DmsDataModelMapping("PERSON_KENNUMMER")]
    public string Number { get; set; }

    /// <summary>
    /// Gets or sets the Name
    /// </summary>
    [DmsDataModelMapping("PERSON_KURZNAME")]
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the Typ
    /// </summary>
    [DmsDataModelMapping("PERSON_PERSONENTYP")]
    public string Typ { get; set; }

    /// <summary>
    /// Gets or sets the Member
    /// </summary>
    [DmsDataModelMapping("PERSON_MITGLIEDJN")]
    public string Member { get; set; }

    /// <summary>
    /// Gets or sets the Street
    /// </summary>
    [DmsDataModelMapping("PERSON_STRASSE")]
    public string Street { get; set; }

    /// <summary>
    /// Gets or sets the Location
    /// </summary>
    [DmsDataModelMapping("PERSON_ORT")]
    public string Location { get; set; }

    /// <summary>
    /// Gets or sets the DeletionDate
    /// </summary>
    [DmsDataModelMapping("PERSON_LOESCHDATUM")]
    public DateTime DeletionDate { get; set; }

    /// <summary>
    /// Gets or sets the Activ
    /// </summary>
    [DmsDataModelMapping("PERSON_AKTIV")]
    public string Activ { get; set; }

    /// <summary>
    /// Gets or sets the Debitorenkonto
    /// </summary>
    [DmsDataModelMapping("PERSON_DEBITORENKONTO")]
    public string Debitorenkonto { get; set; }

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
