/*
 * Blank order row whose properties are get-only: string.Empty for Id, number and name, and null
 * for ClientNumber, so the dialog can list a row with no content. It implements IBrowseEmpty
 * besides IBrowseOrder.
 */
using System;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;
using System.ComponentModel;

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
  /// <summary>
  /// Empty Auftrag Browse Type
  /// </summary>
  public class EmptyBrowseOrder : IBrowseEmpty, IBrowseOrder
  {
    #region IBrowseOrder Members

    /// <summary>
    /// ID
    /// </summary>        
    public string Id
    {
      get
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Auftragsnummer
    /// </summary>
    [DisplayName("Auftragsnummer")]
    public string Number
    {
      get
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Auftragsbezeichnung
    /// </summary>
    [DisplayName("Auftragsbezeichnung")]
    public string Name
    {
      get
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Mandantennummer
    /// </summary>
    [DisplayName("Mandantennummer")]
    public int? ClientNumber
    {
      // Null rather than 0, matching the nullable type, so no client number appears.
      get
      {
        return null;
      }
    }

    #endregion
  }
}
