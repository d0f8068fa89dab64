// Stand-in for the framework's service-bus productivity: the calling component and the target productivities to start.
namespace Torderel.Framework.ServiceBus.Contracts
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class InitialProductivity
    {
        public string CompId { get; set; }

        public List<TargetProductivity> TargetProductivities { get; } = new List<TargetProductivity>();
    }
}
