/*
 * Declares the formatter object's COM interface. FormatValue takes a field name and a value and
 * returns text, CheckFORMATREGEL takes one string and returns text, and m_objBasicTools carries a
 * CGlobalVars reference held by the object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace TorriRio
{
    [ComVisible(true)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("CA14B8EC-99D3-41AE-8F5A-9A2F1C3262B6")]
    public interface _CFormatter
    {
        [DispId(1073938432)]
        CGlobalVars m_objBasicTools { [DispId(1073938432)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1073938432)] [param: MarshalAs(UnmanagedType.Interface)] set; }

        /// <summary>
        /// Declaring the restricted PreserveSig Missing8 keeps FormatValue and CheckFORMATREGEL at
        /// the vtable slots the dual interface expects. Removing it shifts both methods onto the
        /// wrong slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [DispId(1610743809)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        void Missing8();

        /// <summary>
        /// Both arguments are ref BSTRs, so the callee may overwrite the caller's variables as well
        /// as return a result. Pass copies if the originals must stay unchanged.
        /// </summary>
        [DispId(1610809344)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string FormatValue([In][Out][MarshalAs(UnmanagedType.BStr)] ref string strFieldName, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string strFieldValue);

        [DispId(1610809349)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string CheckFORMATREGEL([In][Out][MarshalAs(UnmanagedType.BStr)] ref string strFORMATREGEL);
    }
}
