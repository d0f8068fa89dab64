/*
 * The COM interface _CTools of CToolsClass, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using System.Collections;
using System.Runtime.InteropServices;
using System;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using VBA;

namespace TorriRio
{
    [ComVisible(true)]
    public interface _CTools
    {
        [DispId(1610809346)] bool GetMasksUsingMacros(ref string strMacroName, ref string strModuleName, ref bool blnShowReport, ref Collection colMasks);

        [DispId(1610809352)] bool ExistsModule(ref string strModuleName);

        [DispId(1610809353)] bool ExistsMask(ref string strMaskName);

        [DispId(1610809355)] object GetFileTimeModule(ref string strModuleName);

        [DispId(1610809362)] bool GetGUID(ref string strGUID);

        [DispId(1610809369)] string MidEx(ref string Source, ref int Start, ref int Length);

        [DispId(1610809376)] int ShellSync(ref string exeName);
    }
}
