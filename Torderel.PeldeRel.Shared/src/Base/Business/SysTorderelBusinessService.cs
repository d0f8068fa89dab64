/*
 * Chooses how employee names are formatted from the firm's master-data settings in ISysTorderel.
 * One method picks the name order for a responsible employee or partner; the other decides whether
 * client competence names use two blanks after the comma.
 */
using System;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services;

namespace Torderel.PeldeRel.Shared.Base.Business
{
  [Torderel.Framework.PlugInModel.Service(typeof (ISysTorderelBusinessService))]
  public class SysTorderelBusinessService : ISysTorderelBusinessService
  {
    /// <summary>
    /// Returns Vorname_Nachname only when the master data system is A9_03_59 or the trimmed scheme
    /// is one of the three listed values, and the trimmed EmployeeOrder equals "VORNAME NACHNAME"
    /// ignoring case. Every other case gives Nachname_Komma_Vorname. Example: scheme " 02_RA " with
    /// order "vorname nachname" gives Vorname_Nachname.
    /// </summary>
    public FormatTypeResponsibleEmployeeOrPartner GetFormatTypeResponsibleEmployeeOrPartner(ISysTorderel sysTorderel)
    {
      Torderel.Framework.Diagnostics.Guard.ArgumentNotNull(sysTorderel, nameof (sysTorderel));
      string scheme = sysTorderel.Scheme;
      string trimmedScheme = !string.IsNullOrEmpty(scheme) ? scheme.Trim() : string.Empty;
      if (sysTorderel.MasterDataSystem == MasterDataSystems.A9_03_59 || trimmedScheme == "02_RA" || trimmedScheme == "03_STB_RA_MIT_PROGVERB" || trimmedScheme == "04_STB_RA_OHNE_PROGVERB")
      {
        string employeeOrder = sysTorderel.EmployeeOrder;
        string trimmedEmployeeOrder = !string.IsNullOrEmpty(employeeOrder) ? employeeOrder.Trim() : string.Empty;
        if (string.Compare(trimmedEmployeeOrder, "VORNAME NACHNAME", StringComparison.InvariantCultureIgnoreCase) == 0)
          return FormatTypeResponsibleEmployeeOrPartner.Vorname_Nachname;
        return FormatTypeResponsibleEmployeeOrPartner.Nachname_Komma_Vorname;
      }
      return FormatTypeResponsibleEmployeeOrPartner.Nachname_Komma_Vorname;
    }

    /// <summary>
    /// True only for the Zmsd master data system when EmployeeOrder matches either spelling,
    /// ignoring case. The value is not trimmed, so a leading space gives false.
    /// </summary>
    public bool GetFormatTypeClientCompetenceTwoBlanks(ISysTorderel sysTorderel)
    {
      Torderel.Framework.Diagnostics.Guard.ArgumentNotNull(sysTorderel, nameof (sysTorderel));
      bool informationTwoBlanks = false;
      if (sysTorderel.MasterDataSystem == MasterDataSystems.Zmsd && (string.Compare(sysTorderel.EmployeeOrder, "NACHNAME,<BLANK><BLANK>VORNAME", StringComparison.InvariantCultureIgnoreCase) == 0 || string.Compare(sysTorderel.EmployeeOrder, "NACHNAME,  VORNAME", StringComparison.InvariantCultureIgnoreCase) == 0))
      {
        informationTwoBlanks = true;
      }
      return informationTwoBlanks;
    }
  }
}
