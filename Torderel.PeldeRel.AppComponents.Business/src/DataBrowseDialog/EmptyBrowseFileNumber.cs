/*
 * Blank file reference row implementing IBrowseEmpty and IBrowseFileNumber. All six properties are
 * get-only: the five strings return string.Empty and Number returns 0. They carry the same
 * captions as BrowseFileNumber, so a list can show one line without content.
 */
using System;
using System.ComponentModel;
using Torderel.PeldeRel.AppComponents.PrivateInterface.Business.DataBrowseDialog;

namespace Torderel.PeldeRel.AppComponents.Business.DataBrowseDialog
{
  /// <summary>
  /// Empty Aktenzeichen Browse Type
  /// </summary>
  public class EmptyBrowseFileNumber : IBrowseFileNumber, IBrowseEmpty
  {
    /// <summary>
    /// Aktenzeichen
    /// </summary>
    [DisplayName("Aktenzeichen")]
    public string FileNumber
    {
      get
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Bereich
    /// </summary>
    [DisplayName("Bereich")]
    public string Area
    {
      get
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Nummer
    /// </summary>
    [DisplayName("Nummer")]
    public int Number
    {
      // 0, because Number is a non-nullable int; unlike the empty order or debtor rows, there is
      // no null to return.
      get
      {
        return 0;
      }
    }

    /// <summary>
    /// Jahr
    /// </summary>
    [DisplayName("Jahr")]
    public string Year
    {
      get
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Zusatz
    /// </summary>
    [DisplayName("Zusatz")]
    public string Addition
    {
      get
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Beschreibung
    /// </summary>
    [DisplayName("Beschreibung")]
    public string Description
    {
      get
      {
        return string.Empty;
      }
    }
  }
}
