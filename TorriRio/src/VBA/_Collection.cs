/*
 * The COM interface _Collection of CollectionClass, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interop.Adapter;

namespace VBA
{
    [ComVisible(true)]
    public interface _Collection
    {
        [DispId(0)] object Item(ref object Index);

        [DispId(1)] void Add(ref object Item, ref object Key, ref object Before, ref object After);

        [DispId(2)] int Count();

        [DispId(3)] void Remove(ref object Index);

        [DispId(-4)] IEnumerator GetEnumerator();
    }
}
