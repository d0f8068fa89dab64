/*
 * Checks a client before use. A null client fails the guard, and a client whose Number or Name is
 * null, empty or whitespace causes a DmsBusinessException.
 */
using Torderel.Framework;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ServiceModel;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Services;

namespace Torderel.PeldeRel.Shared.Base.Business
{
    /// <summary>
    /// <para>Kapselt Geschäftslogik zu Mandanten.</para>
    /// </summary>
    [Torderel.Framework.PlugInModel.Service(typeof(IClientBusinessService))]
    public class ClientBusinessService : IClientBusinessService
    {
        /// <summary>
        /// Validiert Mandantendaten.
        /// </summary>
        /// <param name="client">
        /// Zu validierender Mandant
        /// </param>
        public void Validate(IClient client)
        {
            Guard.ArgumentNotNull(client, "client");

            // Number is checked before Name, so a client missing both fails with the number
            // message only.
            if (string.IsNullOrWhiteSpace(client.Number))
            {
                throw new DmsBusinessException("the number of the client is null or empty!");
            }

            if (string.IsNullOrWhiteSpace(client.Name))
            {
                throw new DmsBusinessException("the name of the client is null or empty!");
            }
        }
    }
}
