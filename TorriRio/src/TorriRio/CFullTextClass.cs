/*
 * Provides a COM-creatable object that records a legacy-usage error when constructed and otherwise
 * does no work. Properties store what callers assign, and each method returns a fixed value
 * without reading or changing them. The two flags therefore change only when a caller sets them
 * directly.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace TorriRio
{
    using Torderel.PeldeRel.Shared.Interfaces.Recorder;
    using Torderel.PeldeRel.Shared.Interfaces;
    using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

    [ClassInterface(ClassInterfaceType.None)]
    [Guid("FCE3B877-3843-4B2C-B4FE-5A26D7A9AA7E")]
    [ProgId("TorriRio.CFullText")]
    [ComVisible(true)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CFullTextClass : CFullText, _CFullText
    {
        public CFullTextClass()
        {
            DmsRecorder.RecordError(OpCodes.LegacyInfrastructureModule.ConstructorCall, this.GetType().FullName);
        }

        [DispId(1073938432)]
        public CGlobalVars m_objBasicTools { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(1073938445)]
        public bool m_blnRebuildRunning { get; set; }

        [DispId(1073938446)]
        public bool m_blnUserCancelled { get; set; }

        /// <summary>
        /// Marked restricted and PreserveSig; the body is empty, so a call returns with no effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(1610743809)]
        public void Missing8()
        {
        }

        /// <summary>
        /// Returns 0 and leaves blnShowTotalTime as passed, so the caller reads back its own value
        /// through the ref parameter.
        /// </summary>
        [DispId(1610809345)]
        public int TORDEREL_RebuildFullText([In] [Out] ref bool blnShowTotalTime)
        {
            return 0;
        }

        [DispId(1610809348)]
        public bool ShowRebuildFullText()
        {
            return true;
        }

        /// <summary>
        /// Returns true without setting m_blnUserCancelled or m_blnRebuildRunning.
        /// </summary>
        [DispId(1610809352)]
        public bool SendStopSignal()
        {
            return true;
        }

        [DispId(1610809354)]
        public bool ShowCalculatedTime()
        {
            return true;
        }
    }
}
