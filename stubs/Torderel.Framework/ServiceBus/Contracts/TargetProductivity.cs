// Stand-in for the vendor framework's launch contract: a program number of a component and its start information.
namespace Torderel.Framework.ServiceBus.Contracts
{
    public class TargetProductivity
    {
        public TargetProductivity(string programNumber)
        {
            this.ProgramNumber = programNumber;
        }

        public string ProgramNumber { get; }

        public string CompId { get; set; }

        public string StartInfo { get; set; }
    }
}
