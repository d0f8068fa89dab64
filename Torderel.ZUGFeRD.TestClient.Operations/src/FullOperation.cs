/*
 * The test client's operation for the whole e-invoice check: it carries the invoice file, and the service bus runs
 * every step configured for it (evaluation to company search).
 */
using Torderel.Framework.ServiceBus.Crosscut;
using Torderel.ZUGFeRD.Interface.ServiceBus;

namespace Torderel.ZUGFeRD.TestClient.Operations
{
    public class FullOperation : Operation
    {
        public InputInfo InputInfo { get; set; }
    }
}
