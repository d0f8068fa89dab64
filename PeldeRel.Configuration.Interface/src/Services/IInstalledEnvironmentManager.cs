namespace PeldeRel.Configuration.Interface.Services
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using PeldeRel.Configuration.Interface.Business;
    using PeldeRel.Configuration.Interface.Business.ARP;

    /// <summary>The configuration tool's service InstalledEnvironmentManager, implemented in PeldeRel.Configuration.Data.</summary>
    public interface IInstalledEnvironmentManager
    {

        /// <summary>
        /// Declares seven parameterless bool checks on the installed environment. Four of them name
        /// a market or sector, and three name an installed component or setup.
        /// </summary>
        bool IsPublicSector();

        bool IsTaxOfficeArea();

        bool IsCorporateMarket();

        bool IsProfessionalOrganization();

        bool IsEmaClientInstalled();

        bool IsEmaServerInstalled();

        bool IsDmsAllInOne();
    }
}
