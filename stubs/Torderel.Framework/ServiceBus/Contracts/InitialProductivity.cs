// Stand-in for the vendor framework's launch contract: the component and program to start first, and the targets.
namespace Torderel.Framework.ServiceBus.Contracts
{
    using System.Collections.Generic;

    public class InitialProductivity
    {
        public string CompId { get; set; }

        public string ProgramNumber { get; set; }

        public IList<TargetProductivity> TargetProductivities { get; } = new List<TargetProductivity>();
    }
}
