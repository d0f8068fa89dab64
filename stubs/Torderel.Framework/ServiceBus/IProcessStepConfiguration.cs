// Stand-in for the framework's service-bus step configuration: an operation that names the process steps to run.
using System.Collections.Generic;

namespace Torderel.Framework.ServiceBus
{
    public interface IProcessStepConfiguration
    {
        IEnumerable<string> GetProcessStepNames();
    }
}
