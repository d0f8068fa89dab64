/*
 * The COM interface _CMask of CMaskClass, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using Microsoft.CSharp.RuntimeBinder;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using Torderel.PeldeRel.Shared.Saperion;

namespace TorriRio
{
    [ComVisible(true)]
    public interface _CMask
    {
        [DispId(0x4003000A)] string m_strUpdateMode { get; set; }

        [DispId(0x60030000)] bool SetActSapMask(object objActSapMask);

        [DispId(0x60030003)] bool ClearActSapMask();

        [DispId(0x60030004)] bool ShowMultiIndexMask();

        [DispId(0x60030005)] bool GetIndexMaskChanges();

        [DispId(0x60030006)] bool SetIndexMask(ref string strIndexMask);

        [DispId(0x60020006)] void Missing13();

        [DispId(0x6003000B)] bool IsHiddenField(ref string strIndexName);

        [DispId(0x6003000C)] bool SetUpdateMode(ref string strUpdateMode);

        [DispId(0x6003000F)] bool ShowMultiIndexMaskEx(ref string archiveType);

        bool PurgeDocuments(ref string archiveType, ref int userId);

        bool MoveDocumentsToRecyclebin(ref string archiveType, ref int userId);

        bool RestoreDocumentsFromRecyclebin(ref string archiveType, ref int userId);

        bool ClearRecyclebin(ref string archiveType, ref int userId);
    }
}
