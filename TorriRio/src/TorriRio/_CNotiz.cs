/*
 * The COM interface _CNotiz of CNotizClass, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System;
using Torderel.PeldeRel.Shared.Interop.Adapter;

namespace TorriRio
{
    [ComVisible(true)]
    public interface _CNotiz
    {
        [DispId(0x60030000)] bool Init(ref string in_strNotiz, ref string in_strStamp, ref short in_iMode);

        [DispId(0x60030001)] bool ShowNotiz(ref object blnShow);

        [DispId(0x60030002)] bool CloseNotiz();

        [DispId(0x60030004)] bool SetNotizText(ref string strNotiz);

        [DispId(0x60030005)] bool GetNotizText(ref string strNotiz);

        [DispId(0x60030006)] bool SetTitle(ref string strTitle);

        [DispId(0x60030007)] bool GetResult(ref short iRet);

        [DispId(0x60030009)] bool SetDokNr(ref string strDokNr);

        [DispId(0x6003000A)] bool SetBetreff(ref string strBetreff);
    }
}
