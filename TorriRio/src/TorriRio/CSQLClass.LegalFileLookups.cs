/*
 * Exposes three late-bound COM entry points. Each one opens a recorder scope tagged with an
 * operation code and the call's input value, then passes every argument unchanged to
 * ComServerInstance. It stores the boolean result on the scope and returns it. Ref arguments go
 * straight through, so whatever the server writes into them reaches the COM caller. If the server
 * call fails, the error is recorded under the same operation code and rethrown, and the using
 * block closes the scope on both paths.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;

namespace TorriRio
{
	public partial class CSQLClass : BaseCoClass, CSQL, _CSQL
	{
		/// <summary>
		/// The dispatch identifier is what late-bound COM callers bind to, so each method's value
		/// must stay fixed and distinct from the others.
		/// </summary>
		[DispId(1610809432)]
		public bool VerifyN_PE_DOKUART([In, MarshalAs(UnmanagedType.Interface)] CN_PE_DOKUART objN_PE_DOKUART, [In, Out] ref bool bVorhanden, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
		{
			// A null document-type object is logged as the literal "<null>" instead of failing
			// here, and is still forwarded unchanged to the server.
			using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.EntryPoint, OpCodes.LegacySql2Module.VerifyN_PE_DOKUART, objN_PE_DOKUART?.ToString() ?? "<null>"))
			{
				try
				{
					bool result = ComServerInstance.VerifyN_PE_DOKUART(objN_PE_DOKUART, ref bVorhanden, ref objBasicTools);
					// This line runs only when the server call returns, so a failed call leaves
					// the scope without a return value.
					scope.SetScopeReturnValue(result);
					return result;
				}
				catch (Exception ex)
				{
					// The error is recorded before the using block disposes the scope, and the
					// bare throw rethrows the same exception with its stack trace, so the COM
					// caller still sees the failure.
					DmsRecorder.RecordError(OpCodes.LegacySql2Module.VerifyN_PE_DOKUART, ex);
					throw;
				}
			}
		}

		/// <summary>
		/// Takes one input value and hands back everything else through seventeen ref arguments,
		/// which are both read from and written back to the caller.
		/// </summary>
		[DispId(1610809435)]
		public bool GetRAInfosFromRA_AKTEN_NR([In, MarshalAs(UnmanagedType.BStr)] string strRA_AKTEN_NR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_AJ_NR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strMANDANT_ID, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strMANDANT_NR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRA_AZ, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRA_PARTNER, [In, Out] ref int lngRA_PARTNER_NR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRA_PROJEKT_NR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRA_REFERAT, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRA_ROLLE, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRA_RUBRUM, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRA_SB, [In, Out] ref int lngRA_SB_NR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRA_STANDORT, [In, Out] ref int lngREGISTER_JAHR, [In, Out] ref int lngREGISTER_NR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strSYSTIMESTAMP, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
		{
			using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.EntryPoint, OpCodes.LegacySql2Module.GetRAInfosFromRA_AKTEN_NR, strRA_AKTEN_NR))
			{
				try
				{
					// Arguments are positional, so their order here must match the server method
					// exactly; swapping two string arguments would still compile but would return
					// values in the wrong fields.
					bool result = ComServerInstance.GetRAInfosFromRA_AKTEN_NR(strRA_AKTEN_NR, ref strAUFTRAG_AJ_NR, ref strMANDANT_ID, ref strMANDANT_NR, ref strRA_AZ, ref strRA_PARTNER, ref lngRA_PARTNER_NR, ref strRA_PROJEKT_NR, ref strRA_REFERAT, ref strRA_ROLLE, ref strRA_RUBRUM, ref strRA_SB, ref lngRA_SB_NR, ref strRA_STANDORT, ref lngREGISTER_JAHR, ref lngREGISTER_NR, ref strSYSTIMESTAMP, ref objBasicTools);
					scope.SetScopeReturnValue(result);
					return result;
				}
				catch (Exception ex)
				{
					DmsRecorder.RecordError(OpCodes.LegacySql2Module.GetRAInfosFromRA_AKTEN_NR, ex);
					throw;
				}
			}
		}

		/// <summary>
		/// Mirrors the previous lookup keyed the other way: strRA_PROJEKT_NR becomes the input and
		/// strRA_AKTEN_NR moves to the second position as an output, while the remaining ref
		/// arguments keep their relative order.
		/// </summary>
		[DispId(1610809436)]
		public bool GetRAInfosFromRA_PROJEKT_NR([In, MarshalAs(UnmanagedType.BStr)] string strRA_PROJEKT_NR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRA_AKTEN_NR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strAUFTRAG_AJ_NR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strMANDANT_ID, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strMANDANT_NR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRA_AZ, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRA_PARTNER, [In, Out] ref int lngRA_PARTNER_NR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRA_REFERAT, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRA_ROLLE, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRA_RUBRUM, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRA_SB, [In, Out] ref int lngRA_SB_NR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strRA_STANDORT, [In, Out] ref int lngREGISTER_JAHR, [In, Out] ref int lngREGISTER_NR, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string strSYSTIMESTAMP, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
		{
			// The scope is tagged with the project number, the only input of this lookup.
			using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.EntryPoint, OpCodes.LegacySql2Module.GetRAInfosFromRA_PROJEKT_NR, strRA_PROJEKT_NR))
			{
				try
				{
					bool result = ComServerInstance.GetRAInfosFromRA_PROJEKT_NR(strRA_PROJEKT_NR, ref strRA_AKTEN_NR, ref strAUFTRAG_AJ_NR, ref strMANDANT_ID, ref strMANDANT_NR, ref strRA_AZ, ref strRA_PARTNER, ref lngRA_PARTNER_NR, ref strRA_REFERAT, ref strRA_ROLLE, ref strRA_RUBRUM, ref strRA_SB, ref lngRA_SB_NR, ref strRA_STANDORT, ref lngREGISTER_JAHR, ref lngREGISTER_NR, ref strSYSTIMESTAMP, ref objBasicTools);
					scope.SetScopeReturnValue(result);
					return result;
				}
				catch (Exception ex)
				{
					// Same error path as the other two methods, under this method's own operation
					// code.
					DmsRecorder.RecordError(OpCodes.LegacySql2Module.GetRAInfosFromRA_PROJEKT_NR, ex);
					throw;
				}
			}
		}
	}
}
