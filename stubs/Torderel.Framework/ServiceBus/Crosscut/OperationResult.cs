// Stand-in for the framework's crosscut operation result: the results the process steps added, in order.
using System;
using System.Collections.Generic;

namespace Torderel.Framework.ServiceBus.Crosscut
{
    [Serializable]
    public class OperationResult
    {
        public List<Result> Results { get; set; } = new List<Result>();

        public Acknowledgement Acknowledgement { get; set; }
    }
}
