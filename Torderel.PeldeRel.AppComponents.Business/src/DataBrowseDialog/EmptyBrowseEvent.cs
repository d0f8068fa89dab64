/*
 * Placeholder event row whose four properties are get-only and always return string.Empty. They
 * carry the same captions as BrowseEvent, so every instance shows one blank line in an event list.
 * It implements IBrowseEmpty alongside IBrowseEvent and can stand in any list of IBrowseEvent.
 */
using System;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;
using System.ComponentModel;

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
  /// <summary>
  /// Empty Event Browse Type
  /// </summary>
  public class EmptyBrowseEvent : IBrowseEvent, IBrowseEmpty
  {
    #region IBrowseEvent Members

    /// <summary>
    /// Ereignis-Jahr
    /// </summary>
    [DisplayName("Ereignis-Jahr")]
    public string Year
    {
      get
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Ereignis
    /// </summary>
    [DisplayName("Ereignis")]
    public string Id
    {
      get
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Ereignis-Typ
    /// </summary>
    [DisplayName("Ereignis-Typ")]
    public string Number
    {
      get
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Ereignis-Gremium
    /// </summary>
    [DisplayName("Ereignis-Gremium")]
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
