/*
 * Holds a client group's Guid and Name; ToString renders them with invariant culture, for example
 * 'ClientGroupForClient;Name=A;Guid=B'.
 */
using Torderel.PeldeRel.Shared.Interfaces.Services;
using System.Globalization;

namespace Torderel.PeldeRel.Shared.Data.DataProvider
{
    public class ClientGroupForClient : IClientGroupForClient
    {
        public string Guid { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0};Name={1};Guid={2}",
                                 GetType().Name, Name, Guid);
        }
    }
}
