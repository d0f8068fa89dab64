/*
 * What the Sdv and Zmsd client mapping providers share: give clients without a GUID theirs, and
 * list the id-to-GUID mappings of their source.
 */
using System.Collections.Generic;
using System.Threading;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services;

namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
    public interface IClientIdGuidMappingDataProvider
    {
        void AssignGuids(IEnumerable<IClient> clients);

        IEnumerable<IGuidIdMapping> GetGuidIdMappings(CancellationToken cancellationToken);
    }
}
