/*
 * Blank course row implementing IBrowseSeminar and IBrowseEmpty: Id, Number, Name and Year are
 * get-only and always return string.Empty, keeping the captions of BrowseSeminar. With no setters,
 * every instance is interchangeable and shows one empty line.
 */
using System;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;
using System.ComponentModel;

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
  /// <summary>
  /// Empty Lehrgang Browse Type
  /// </summary>
  public class EmptyBrowseSeminar : IBrowseSeminar, IBrowseEmpty
  {
    #region IBrowseSeminar Members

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
    /// LG-ID
    /// </summary>
    [DisplayName("LG-ID")]
    public string Number
    {
      get
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// LG-Kurzname
    /// </summary>
    [DisplayName("LG-Kurzname")]
    public string Name
    {
      get
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// LG-Jahr
    /// </summary>
    [DisplayName("LG-Jahr")]
    public string Year
    {
      get
      {
        return string.Empty;
      }
    }

    #endregion
  }
}
