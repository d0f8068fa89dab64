/*
 * Holds one order row for the lookup dialog: id, order number, order name and a nullable client
 * number, all settable. Id has no DisplayName, so its own name serves as its caption, while the
 * other three show German labels.
 */
using System;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;
using System.ComponentModel;

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
  /// <summary>
  /// Auftrag Browse Type
  /// </summary>
  public class BrowseOrder : IBrowseOrder
  {
    #region IBrowseOrder Members

    /// <summary>
    /// ID
    /// </summary>        
    public string Id
    {
      get;
      set;
    }

    /// <summary>
    /// Auftragsnummer
    /// </summary>
    [DisplayName("Auftragsnummer")]
    public string Number
    {
      get;
      set;
    }

    /// <summary>
    /// Auftragsbezeichnung
    /// </summary>
    [DisplayName("Auftragsbezeichnung")]
    public string Name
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
      // Nullable, so a row can carry no client number at all.
      get;
      set;
    }

    #endregion
  }
}
