// Stand-in for the framework's service-bus start request of a program (VGS): the productivity to start and its parameters.
namespace Torderel.Framework.ServiceBus.Contracts
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class VGSInfo
    {
        public InitialProductivity Productivity { get; set; }

        public IDictionary<string, string> Parameters { get; set; }
    }
}
