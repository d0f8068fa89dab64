/*
 * Holds the outcome of profile validation; InvalidProfiles has only a getter but is an
 * ICollection, so a validator adds to it rather than replacing it.
 */
using System.Collections.Generic;

using Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileTypes;

namespace Torderel.PeldeRel.AppComponents.Interfaces.OfficeIntegration.OiProfileServices
{
    public interface IProfileValidationResult
    {
        ICollection<OiProfileBase> InvalidProfiles { get; }
    }
}
