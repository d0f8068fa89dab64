/*
 * COM interface of the document-management object. The service calls Init once, right after
 * creating the object. It then uses GetDokument for single lookups, GetDMSQueryColl for listings
 * and DokumentOeffnen to open a document it has found.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace TORDEREL.DMS.Interop.DVBSTDDDMA001
{
    [Guid("C4596C43-4F02-11D3-8B46-0000F6923D0A")]
    [TypeIdentifier]
    [ComImport()]
    public interface IDvDMS
    {
        /// <summary>
        /// Object arguments are marshalled as IDispatch pointers, so the service's nulls travel as
        /// null pointers. The result is an IDispatch object or null.
        /// </summary>
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object GetDokument([In] [MarshalAs(UnmanagedType.IDispatch)] object pDokument, [In] [MarshalAs(UnmanagedType.IDispatch)] object pBereich, [In] [MarshalAs(UnmanagedType.IDispatch)] object pOrdner, [In] [MarshalAs(UnmanagedType.IDispatch)] object pRegister, [In] [MarshalAs(UnmanagedType.IDispatch)] object pFach, [In] int dialog);

        /// <summary>
        /// Returns an IDispatch object, which the service casts to a document collection with as.
        /// </summary>
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object GetDMSQueryColl([In] [MarshalAs(UnmanagedType.IDispatch)] object pDokument, [In] [MarshalAs(UnmanagedType.IDispatch)] object pBereich, [In] [MarshalAs(UnmanagedType.IDispatch)] object pOrdner, [In] [MarshalAs(UnmanagedType.IDispatch)] object pRegister, [In] [MarshalAs(UnmanagedType.IDispatch)] object pFach, [In] EnumDlgModus dlgmodus, [In] EnumSpalTitelModus spaltenbez, [In] EnumSortModus sortmod, [In] EnumDokumentType DokumentType);

        /// <summary>
        /// Takes the object that GetDokument returned, passed on unchanged.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DokumentOeffnen([MarshalAs(UnmanagedType.IDispatch)] object pDokument);

        /// <summary>
        /// Called only in the service constructor, before any other member.
        /// </summary>
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Init(EnumDMSType DMSType);
    }
}
