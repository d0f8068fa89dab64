/*
 * The COM interface IComContextContainer of ComContextContainer, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;
using System;
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.Shared.Interop.Adapter
{
    [ComVisible(true)]
    public interface IComContextContainer
    {
        ApplicationContext Application { get; set; }

        WorkflowContext Workflow { get; set; }

        string ResponsibleEmployee { get; set; }

        int ProcessId { get; set; }
    }
}
