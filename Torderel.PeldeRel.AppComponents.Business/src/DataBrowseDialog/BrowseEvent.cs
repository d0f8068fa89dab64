/*
 * Holds one event row for the lookup dialog as four settable strings: year, id, type and
 * committee. Each property's DisplayName supplies the German caption that component-model bindings
 * show instead of the property name, and values are kept exactly as assigned.
 */
using System;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;
using System.ComponentModel;



namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
  /// <summary>
  /// Event Browse Type
  /// </summary>
  public class BrowseEvent : IBrowseEvent
  {
    #region IBrowseEvent Members

    /// <summary>
    /// Ereignis-Jahr
    /// </summary>
    [DisplayName("Ereignis-Jahr")]
    public string Year
    {
      get;
      set;
    }

    /// <summary>
    /// Ereignis
    /// </summary>
    [DisplayName("Ereignis")]
    public string Id
    {
      // Unlike the order, person and course rows, Id here has a caption too.
      get;
      set;
    }

    /// <summary>
    /// Ereignis-Typ
    /// </summary>
    [DisplayName("Ereignis-Typ")]
    public string Number
    {
      get;
      set;
    }

    /// <summary>
    /// Ereignis-Gremium
    /// </summary>
    [DisplayName("Ereignis-Gremium")]
    public string Name
    {
      get;
      set;
    }

    #endregion
  }
}
