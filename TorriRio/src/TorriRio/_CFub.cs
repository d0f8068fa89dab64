/*
 * Declares the deadline-book object's interface. It holds the incoming and outgoing parameter
 * records, a CGlobalVars reference, context and title-bar strings, and late-bound incoming and
 * outgoing objects. It also exposes server-call methods that take either no arguments or a
 * document, a mask or a selection. Their inputs are not passed per call: the interface's own
 * properties, such as CFUB_POSTEIN_PAR and CFUB_POSTAUS_PAR, are what a caller can set before
 * calling them.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace TorriRio
{
    [ComVisible(true)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("5B6B1F58-254B-461D-9884-B75D51E07768")]
    public interface _CFub
    {
        /// <summary>
        /// m_objFuBPostausgang and m_objFuBPosteingang are typed as IDispatch objects, so their
        /// members can only be reached late-bound, by name or DispId, for example through dynamic
        /// or reflection.
        /// </summary>
        [DispId(1073938435)]
        object m_objFuBPostausgang { [DispId(1073938435)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(1073938435)] [param: MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(1073938436)]
        object m_objFuBPosteingang { [DispId(1073938436)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(1073938436)] [param: MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(1073938437)]
        bool m_bWantedFuBPostAusFromDocList { [DispId(1073938437)] get; [DispId(1073938437)] set; }

        [DispId(1073938438)]
        string m_strFuBKontext { [DispId(1073938438)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1073938438)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938439)]
        string m_TITLEBAR_FUB_PE_PA_MASKS { [DispId(1073938439)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1073938439)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1073938440)]
        string m_TITLEBAR_SB_FUB_PE_PA_MASKS { [DispId(1073938440)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1073938440)] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// The three interface-typed properties appear in the order CGlobalVars, CFUB_POSTEIN_PAR,
        /// CFUB_POSTAUS_PAR while their DispIds descend. Vtable order follows declaration order,
        /// not DispId, so keep the order as written.
        /// </summary>
        [DispId(1745027074)]
        CGlobalVars CGlobalVars { [DispId(1745027074)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1745027074)] [param: MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(1745027073)]
        CFUB_POSTEIN_PAR CFUB_POSTEIN_PAR { [DispId(1745027073)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1745027073)] [param: MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(1745027072)]
        CFUB_POSTAUS_PAR CFUB_POSTAUS_PAR { [DispId(1745027072)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1745027072)] [param: MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(1073938463)]
        object m_objCustomFuBPAPropertyQuery { [DispId(1073938463)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(1073938463)] [param: MarshalAs(UnmanagedType.IDispatch)] set; }

        /// <summary>
        /// Missing8 and Missing11, like Missing35 below, fill vtable slots between the real
        /// methods. They are restricted PreserveSig entries, and deleting any one of them moves
        /// every later method onto the wrong slot for early-bound calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [DispId(1610743809)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        void Missing8();

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [DispId(1610743812)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        void Missing11();

        /// <summary>
        /// FuBPosteinServerCall and FuBPosteinServerCallFkt are separate members with their own
        /// DispIds, and only the second returns a VARIANT_BOOL result. The Postaus pair below
        /// follows the same pattern.
        /// </summary>
        [DispId(1610809349)]
        void FuBPosteinServerCall();

        [DispId(1610809350)]
        bool FuBPosteinServerCallFkt();

        [DispId(1610809351)]
        void FuBPostausServerCall();

        [DispId(1610809352)]
        bool FuBPostausServerCallFkt();

        /// <summary>
        /// strMaskTitlebarPrefix defaults to "Post". The C# compiler writes that default into every
        /// call site that omits the argument, so changing it here only affects code recompiled
        /// against this interface.
        /// </summary>
        [DispId(1610809353)]
        void FuBPostausServerCallForSearchlist([In][MarshalAs(UnmanagedType.BStr)] string strMaskTitlebarPrefix = "Post");

        [DispId(1610809361)]
        bool SetActSapMask([In][MarshalAs(UnmanagedType.IDispatch)] object objActSapMask);

        [DispId(1610809371)]
        bool FuBPostausServerCallForSaperionDok([In][MarshalAs(UnmanagedType.IDispatch)] object objDocument);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        [DispId(1610743836)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        void Missing35();

        /// <summary>
        /// strSelected is a ref BSTR, so after the call the caller's variable holds whatever the
        /// library wrote back.
        /// </summary>
        [DispId(1610809383)]
        void FuBPostausServerCallForSearchlistEx([In][Out][MarshalAs(UnmanagedType.BStr)] ref string strSelected);

        [DispId(1610809396)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDMS_Modell();
    }
}
