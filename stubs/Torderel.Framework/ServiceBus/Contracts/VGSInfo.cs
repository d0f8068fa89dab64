// Stand-in for the vendor framework's service-bus contract of an application launch: the productivity to start and
// the launcher's parameters.
namespace Torderel.Framework.ServiceBus.Contracts
{
    using System.Collections.Generic;

    public class VGSInfo
    {
        public InitialProductivity Productivity { get; set; }

        public IDictionary<string, string> Parameters { get; set; } = new Dictionary<string, string>();
    }
}
