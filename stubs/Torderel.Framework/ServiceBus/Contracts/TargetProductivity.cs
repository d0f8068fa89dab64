// Stand-in for the framework's service-bus target productivity: a program number, its component and its start info.
namespace Torderel.Framework.ServiceBus.Contracts
{
    using System;

    [Serializable]
    public class TargetProductivity
    {
        public TargetProductivity(string productivityNumber)
        {
            this.ProductivityNumber = productivityNumber;
        }

        public string ProductivityNumber { get; }

        public string CompId { get; set; }

        public string StartInfo { get; set; }
    }
}
