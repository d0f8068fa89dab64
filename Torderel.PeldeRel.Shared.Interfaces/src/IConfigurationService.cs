using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Interfaces.Services
{
    /// <summary>
    /// Interface for the configuration service.
    /// </summary>
    public interface IConfigurationService
    {
        /// <summary>
        /// Gets Systemdaten.
        /// Dependency injection is done by SystemdatenConfigurationService.
        /// </summary>
        ISysTorderel GetSysTorderel();

        /// <summary>
        /// Gets if the masterdata system is enterprise online.
        /// Dependency injection is done by SystemdatenConfigurationService.
        /// </summary>
        bool IsMasterDataSystemEoComfort();

        /// <summary>
        /// Gets if the masterdata system is enterprise online classic.
        /// Dependency injection is done by SystemdatenConfigurationService.
        /// </summary>
        bool IsMasterDataSystemEoClassic();

        /// <summary>
        /// Gets the configuration value for the string that will be written in the client and order name field for the employeee and partner.
        /// </summary>
        /// <returns>LastnameFirstName or FirstNameLastName.</returns>
        FormatTypeResponsibleEmployeeOrPartner GetFormatTypeResponsibleEmployeeOrPartner();

        /// <summary>
        /// Gets the masterdata default Client specified in the configuration.
        /// Dependency injection is done by SystemdatenConfigurationService.
        /// </summary>
        /// <returns>Standard client</returns>
        AdvocateDefaultClient GetAdvocateDefaultClient();

        /// <summary>
        /// Gets the masterdata default Order specified in the configuration.
        /// Dependency injection is done by SystemdatenConfigurationService.
        /// </summary>
        /// <returns>Standard order</returns>
        AdvocateDefaultOrder GetAdvocateDefaultOrder();
    }
}
