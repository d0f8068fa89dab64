// Stand-in for the workflow product's (VGS) client service: creates (and starts) a workflow instance with its start and
// instance parameters. The workflow server is not here; callers get the service from their host.
namespace Torderel.VGS.ClientPlugIn.Interface
{
    using System.Collections.Generic;
    using Torderel.VGS.Core;

    public interface IVGSCallingService
    {
        VGSCallingServiceResults CreateAndStartWorkflowInstance(Dictionary<VGSParameterKeys, string> parameters);

        VGSCallingServiceResults CreateAndStartWorkflowInstance(Dictionary<VGSParameterKeys, string> parameters, Dictionary<string, string> instanceParameters);

        VGSCallingServiceResults CreateWorkflowInstance(Dictionary<VGSParameterKeys, string> parameters, Dictionary<string, string> instanceParameters);
    }
}
