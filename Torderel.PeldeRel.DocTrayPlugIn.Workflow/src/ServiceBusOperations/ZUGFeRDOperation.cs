/*
 * Service bus operations that carry e-invoice input data; the full variant adds nothing beyond its
 * base.
 */
using Torderel.Framework.ServiceBus.Crosscut;

namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow.ServiceBusOperations
{
    using Torderel.ZUGFeRD.Interface.ServiceBus;

    public class ZUGFeRDOperation : Operation
    {
        public InputInfo ZUGFeRDDataInfo { get; set; }
    }

    public class ZUGFeRDFullOperation : ZUGFeRDOperation
    {
    }
}
