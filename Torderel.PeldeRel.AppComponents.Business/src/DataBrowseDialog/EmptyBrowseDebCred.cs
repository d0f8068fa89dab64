/*
 * Blank debtor/creditor row implementing IBrowseEmpty as well as IBrowseDebCred. Its properties
 * are get-only and fixed: string.Empty for Id, number and name, and null for ClientNumber. Every
 * instance therefore reads the same, and nothing can be assigned afterwards.
 */
using System;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;
using System.ComponentModel;

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
  /// <summary>
  /// Empty Debitor/Kreditor Browse Type
  /// </summary>
  public class EmptyBrowseDebCred : IBrowseEmpty, IBrowseDebCred
  {
    #region IBrowseDebCred Members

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
    /// Debitor/Kreditor Nummmer
    /// </summary>
    [DisplayName("Debitor/Kreditor Nummmer")]
    public string DebCredNumber
    {
      get
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Debitor/Kreditor Name
    /// </summary>
    [DisplayName("Debitor/Kreditor Name")]
    public string DebCredName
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
      // Null, not 0: ClientNumber is int?, and the blank row has no client.
      get
      {
        return null;
      }
    }

    #endregion
  }
}
