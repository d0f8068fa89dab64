/*
 * Holds one course row for the lookup dialog: an uncaptioned Id and three captioned strings for
 * course id, short name and year, all settable. Year is a string like the others, so it is shown
 * as assigned and never parsed as a date.
 */
using System;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;
using System.ComponentModel;

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
  /// <summary>
  /// Lehrgang Browse Type
  /// </summary>
  public class BrowseSeminar : IBrowseSeminar
  {
    #region IBrowseSeminar Members

    /// <summary>
    /// ID
    /// </summary>   
    public string Id
    {
      get;
      set;
    }

    /// <summary>
    /// LG-ID
    /// </summary>
    [DisplayName("LG-ID")]
    public string Number
    {
      get;
      set;
    }

    /// <summary>
    /// LG-Kurzname
    /// </summary>
    [DisplayName("LG-Kurzname")]
    public string Name
    {
      get;
      set;
    }

    /// <summary>
    /// LG-Jahr
    /// </summary>
    [DisplayName("LG-Jahr")]
    public string Year
    {
      get;
      set;
    }

    #endregion
  }
}
