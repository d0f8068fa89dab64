/*
 * Holds one debtor/creditor row for the lookup dialog: an uncaptioned Id, the debtor/creditor
 * number and name, and a nullable client number, all settable. Number and name are strings, so
 * leading zeros or letters are kept unchanged.
 */
using System;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;
using System.ComponentModel;

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
  /// <summary>
  /// Debitor/Kreditor Browse Type
  /// </summary>
  public class BrowseDebCred : IBrowseDebCred
  {
    #region IBrowseDebCred Members

    /// <summary>
    /// ID
    /// </summary>
    public string Id
    {
      get;
      set;
    }

    /// <summary>
    /// Debitor/Kreditor Nummmer
    /// </summary>
    [DisplayName("Debitor/Kreditor Nummmer")]
    public string DebCredNumber
    {
      get;
      set;
    }

    /// <summary>
    /// Debitor/Kreditor Name
    /// </summary>
    [DisplayName("Debitor/Kreditor Name")]
    public string DebCredName
    {
      get;
      set;
    }

    /// <summary>
    /// Mandantennummer
    /// </summary>
    [DisplayName("Mandantennummer")]
    public int? ClientNumber
    {
      get;
      set;
    }

    #endregion
  }
}
