/*
 * The COM interface CN_KZL_KST of CN_KZL_KSTClass, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using System.Collections;
using System.Runtime.InteropServices;
using System;

namespace TorriRio
{
    [ComVisible(true)]
    public interface CN_KZL_KST : _CN_KZL_KST
    {
    }
}
