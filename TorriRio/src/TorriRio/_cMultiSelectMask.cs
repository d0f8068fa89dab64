/*
 * The COM interface _cMultiSelectMask of cMultiSelectMaskClass, written from its implementation (the type library is not in
 * the repo): the members and dispatch ids the class implements. Its interface id is not in the repo either, so it
 * carries no [Guid].
 */
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interop.Adapter;

namespace TorriRio
{
    [ComVisible(true)]
    public interface _cMultiSelectMask
    {
        [DispId(0x40030000)] string m_selectedItems { get; set; }

        [DispId(0x40030001)] bool m_canceled { get; set; }

        [DispId(0x68030005)] string? SelectedItems { get; }

        [DispId(0x68030004)] bool Canceled { get; }

        [DispId(0x68030003)] string DialogCaption { set; }

        [DispId(0x68030002)] string SourceCaption { set; }

        [DispId(0x68030001)] string DestCaption { set; }

        [DispId(0x68030000)] int ColumnWidth { set; }

        [DispId(0x60030008)] bool CloseForm();
    }
}
