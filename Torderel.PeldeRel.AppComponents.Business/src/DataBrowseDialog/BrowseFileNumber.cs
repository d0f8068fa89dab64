/*
 * Holds one file reference row for the lookup dialog: the full reference plus its area, number,
 * year, addition and description, all settable and captioned. The full reference and its parts are
 * separate properties, so nothing here keeps them consistent; whoever fills the row sets each one.
 */
using System;
using System.ComponentModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;



namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
  /// <summary>
  /// Aktenzeichen Browse Type
  /// </summary>
  public class BrowseFileNumber : IBrowseFileNumber
  {
    /// <summary>
    /// Aktenzeichen
    /// </summary>
    [DisplayName("Aktenzeichen")]
    public string FileNumber
    {
      get;
      set;
    }

    /// <summary>
    /// Bereich
    /// </summary>
    [DisplayName("Bereich")]
    public string Area
    {
      get;
      set;
    }

    /// <summary>
    /// Nummer
    /// </summary>
    [DisplayName("Nummer")]
    public int Number
    {
      // An int, so it defaults to 0 when unset, while the string parts default to null.
      get;
      set;
    }

    /// <summary>
    /// Jahr
    /// </summary>
    [DisplayName("Jahr")]
    public string Year
    {
      get;
      set;
    }

    /// <summary>
    /// Zusatz
    /// </summary>
    [DisplayName("Zusatz")]
    public string Addition
    {
      get;
      set;
    }

    /// <summary>
    /// Beschreibung
    /// </summary>
    [DisplayName("Beschreibung")]
    public string Description
    {
      get;
      set;
    }
  }
}
