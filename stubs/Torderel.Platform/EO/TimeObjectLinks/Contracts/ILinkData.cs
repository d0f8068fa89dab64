// Stand-in for the time-object links' contract (Torderel.EO.TimeObjectLinks): the data of one linked object, as a
// link provider hands it to the host.
namespace Torderel.EO.TimeObjectLinks.Contracts
{
    using System.Collections.Generic;

    public interface ILinkData
    {
        string ContractType { get; }

        string DisplayName { get; }

        string Identification { get; }

        IDictionary<string, string> Parameters { get; }
    }
}
