/*
 * The COM interface CN_AUFTRAG of CN_AUFTRAGClass, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using System.Collections;
using System.Runtime.InteropServices;
using System;

namespace TorriRio
{
    [ComVisible(true)]
    public interface CN_AUFTRAG : _CN_AUFTRAG
    {
    }
}
