/*
 * Declares the full-text object's interface. TORDEREL_RebuildFullText takes a ref bool and returns
 * an int, three other methods return bool, and m_blnRebuildRunning and m_blnUserCancelled are
 * read/write flags that any holder of the interface can read or set between calls.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace TorriRio
{
    [ComVisible(true)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("4B55109E-C3EF-4A72-A314-E7EC8780F3CF")]
    public interface _CFullText
    {
        [DispId(1073938432)]
        CGlobalVars m_objBasicTools { [DispId(1073938432)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1073938432)] [param: MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(1073938445)]
        bool m_blnRebuildRunning { [DispId(1073938445)] get; [DispId(1073938445)] set; }

        [DispId(1073938446)]
        bool m_blnUserCancelled { [DispId(1073938446)] get; [DispId(1073938446)] set; }

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [DispId(1610743809)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        void Missing8();

        /// <summary>
        /// blnShowTotalTime is passed by reference, so the library can change it and the caller
        /// sees the new value once the call returns.
        /// </summary>
        [DispId(1610809345)]
        int TORDEREL_RebuildFullText([In][Out] ref bool blnShowTotalTime);

        [DispId(1610809348)]
        bool ShowRebuildFullText();

        [DispId(1610809352)]
        bool SendStopSignal();

        [DispId(1610809354)]
        bool ShowCalculatedTime();
    }
}
