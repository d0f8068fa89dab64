// Stand-in for the framework's crosscut current request: the operation being run and the results collected for it.
using System.Collections.Generic;

namespace Torderel.Framework.ServiceBus.Crosscut
{
    public class CurrentRequest
    {
        public CurrentRequest(Operation operation)
        {
            Operation = operation;
        }

        public Operation Operation { get; }

        public IList<Result> Result { get; } = new List<Result>();
    }
}
