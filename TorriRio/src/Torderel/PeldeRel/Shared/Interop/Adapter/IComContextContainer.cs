/*
 * The COM interface IComContextContainer of ComContextContainer, written from its implementation (the type library is not in
 * the repo): the members of the work context (IContextContainer) the class implements. Its interface id is not in the repo either, so it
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
    public interface IComContextContainer : IContextContainer
    {
    }
}
