/*
 * Blank person row: Id, Number and Name are get-only and always return string.Empty. They keep the
 * captions of BrowsePerson, so the row fills one line of a person list without content. It
 * implements IBrowseEmpty besides IBrowsePerson.
 */
using System;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;
using System.ComponentModel;

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
  /// <summary>
  /// Empty Person Browse Type
  /// </summary>
  public class EmptyBrowsePerson : IBrowsePerson, IBrowseEmpty
  {
    #region IBrowsePerson Members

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
    /// Kennnummer
    /// </summary>
    [DisplayName("Kennnummer")]
    public string Number
    {
      get
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Kurzname
    /// </summary>
    [DisplayName("Kurzname")]
    public string Name
    {
      get
      {
        return string.Empty;
      }
    }

    #endregion
  }
}
