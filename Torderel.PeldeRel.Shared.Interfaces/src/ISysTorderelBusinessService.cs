/*
 * Declares two values read from one ISysTorderel passed in: a
 * FormatTypeResponsibleEmployeeOrPartner and the bool from GetFormatTypeClientCompetenceTwoBlanks.
 */
namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

    /// <summary>
    /// Business logic For the DMS-environment information
    /// </summary>
    public interface ISysTorderelBusinessService
    {
        FormatTypeResponsibleEmployeeOrPartner GetFormatTypeResponsibleEmployeeOrPartner(ISysTorderel sysTorderel);
        bool GetFormatTypeClientCompetenceTwoBlanks(ISysTorderel sysTorderel);
    }
}
