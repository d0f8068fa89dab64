/*
 * Holds one person row for the lookup dialog as three settable strings: an uncaptioned Id, an
 * identification number captioned "Kennnummer" and a short name captioned "Kurzname".
 */
using System;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;
using System.ComponentModel;

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
  /// <summary>
  /// Person Browse Type
  /// </summary>
  public class BrowsePerson : IBrowsePerson
  {
    #region IBrowsePerson Members

    /// <summary>
    /// ID
    /// </summary>
    public string Id
    {
      get;
      set;
    }

    /// <summary>
    /// Kennnummer
    /// </summary>
    [DisplayName("Kennnummer")]
    public string Number
    {
      // Kept as a string, so the number is shown exactly as assigned.
      get;
      set;
    }

    /// <summary>
    /// Kurzname
    /// </summary>
    [DisplayName("Kurzname")]
    public string Name
    {
      get;
      set;
    }

    #endregion
  }
}
