/*
 * Each COM member is forwarded to the matching call on ComServerInstance, and the call is wrapped
 * in a recorder scope. Every method follows the same path: open a scope tagged Reasons.ComIn with
 * its own LegacySqlModule op code and a text form of the input, forward the call, store the result
 * on the scope and return it. The caller's objBasicTools goes through by ref, so any reference the
 * server assigns reaches the COM caller. On an exception the error is recorded under the same op
 * code and rethrown, and the using block disposes the scope on both paths.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.CSharp.RuntimeBinder;
using System.Runtime.CompilerServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;

// ReSharper disable BuiltInTypeReferenceStyle
// ReSharper disable InconsistentNaming

namespace TorriRio
{
	public partial class CSQLClass : BaseCoClass, CSQL, _CSQL
	{

		#region Public Shadows Function ConvToSQL(strParString As String, ByRef objBasicTools As CBasicTools) As String
		/// <summary>
		/// DispId fixes the dispatch id that late-bound COM clients use to reach this member. The
		/// ids run consecutively from 1610809347 here to 1610809354 on CreateN_PA_DOKUART, so
		/// renumbering one changes which member those clients reach.
		/// </summary>
		[DispId(1610809347)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public string ConvToSQL([In][MarshalAs(UnmanagedType.BStr)] string strParString, [In][Out][MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
		{
            // Only strParString is traced as the scope's argument, and objBasicTools is not
            // traced.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.ComIn, LegacySqlModule.ConvToSQL, strParString))
			{
				try
				{
					// Passing objBasicTools by ref lets the server replace the caller's reference,
					// and the caller sees the new reference after return.
					string returnValue = ComServerInstance.ConvToSQL(strParString, ref objBasicTools);
                    // The result is attached before returning, so the scope holds it when the
                    // using block disposes it. On an exception this line is skipped and the scope
                    // carries no return value.
                    scope.SetScopeReturnValue(returnValue);
                    return returnValue;

				}
				catch (Exception ex)
				{
                    // The error is recorded while the scope is still open, because the catch runs
                    // inside the using block before disposal.
                    DmsRecorder.RecordError(LegacySqlModule.ConvToSQL, ex);
                    // A bare throw keeps the original stack trace. COM interop then reports the
                    // exception to the caller as a failed HRESULT.
                    throw;
				}

			}
		}
		#endregion

		#region Public Shadows Function ConvFromSQL(strParString As String, ByRef objBasicTools As CBasicTools) As String
		/// <summary>
		/// ConvFromSQL has the same shape as ConvToSQL but its own op code, so traces tell the two
		/// directions apart.
		/// </summary>
		[DispId(1610809348)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public string ConvFromSQL([In][MarshalAs(UnmanagedType.BStr)] string strParString, [In][Out][MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
		{
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.ComIn, LegacySqlModule.ConvFromSQL, strParString))
			{
				try
				{
					// The ref argument works as in ConvToSQL: a replaced reference flows back to
					// the caller.
					string returnValue = ComServerInstance.ConvFromSQL(strParString, ref objBasicTools);
                    scope.SetScopeReturnValue(returnValue);
                    return returnValue;

				}
				catch (Exception ex)
				{
                    DmsRecorder.RecordError(LegacySqlModule.ConvFromSQL, ex);
                    throw;
				}

			}
		}
		#endregion

		#region Public Shadows Function CreateN_AUFTRAG(objN_AUFTRAG As CN_AUFTRAG, ByRef objBasicTools As CBasicTools) As Boolean
		[DispId(1610809349)]
		public bool CreateN_AUFTRAG([In][MarshalAs(UnmanagedType.Interface)] CN_AUFTRAG objN_AUFTRAG, [In][Out][MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
		{
            // The null check is needed because calling ToString on a null objN_AUFTRAG would throw
            // before the scope opens. A null argument is therefore traced as the text "<null>" and
            // is still forwarded to the server unchanged.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.ComIn, LegacySqlModule.CreateN_AUFTRAG, objN_AUFTRAG != null ? objN_AUFTRAG.ToString() : "<null>"))
			{
				try
				{
					// A false result is an ordinary outcome here: it is traced and returned, and
					// only a thrown exception reaches RecordError.
					bool returnValue = ComServerInstance.CreateN_AUFTRAG(objN_AUFTRAG, ref objBasicTools);
                    scope.SetScopeReturnValue(returnValue);
                    return returnValue;

				}
				catch (Exception ex)
				{
                    DmsRecorder.RecordError(LegacySqlModule.CreateN_AUFTRAG, ex);
                    throw;
				}

			}
		}
		#endregion

		#region Public Shadows Function CreateN_KZL_KST(objN_KZL_KST As CN_KZL_KST, ByRef objBasicTools As CBasicTools) As Boolean
		[DispId(1610809350)]
		public bool CreateN_KZL_KST([In][MarshalAs(UnmanagedType.Interface)] CN_KZL_KST objN_KZL_KST, [In][Out][MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
		{
            // Same null-guarded tracing as CreateN_AUFTRAG. The traced text is whatever ToString
            // of the passed object yields.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.ComIn, LegacySqlModule.CreateN_KZL_KST, objN_KZL_KST != null ? objN_KZL_KST.ToString() : "<null>"))
			{
				try
				{
					// Any validation of objN_KZL_KST is left to the server call, because this
					// method forwards it unchecked.
					bool returnValue = ComServerInstance.CreateN_KZL_KST(objN_KZL_KST, ref objBasicTools);
                    scope.SetScopeReturnValue(returnValue);
                    return returnValue;

				}
				catch (Exception ex)
				{
                    DmsRecorder.RecordError(LegacySqlModule.CreateN_KZL_KST, ex);
                    throw;
				}

			}
		}
		#endregion

		#region Public Shadows Function CreateN_PE_ART(objN_PE_ART As CN_PE_ART, ByRef objBasicTools As CBasicTools) As Boolean
		[DispId(1610809351)]
		public bool CreateN_PE_ART([In][MarshalAs(UnmanagedType.Interface)] CN_PE_ART objN_PE_ART, [In][Out][MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
		{
            // Each Create method pairs with its own LegacySqlModule op code. Copying a block
            // without changing the code would merge traces of different calls.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.ComIn, LegacySqlModule.CreateN_PE_ART, objN_PE_ART != null ? objN_PE_ART.ToString() : "<null>"))
			{
				try
				{
					bool returnValue = ComServerInstance.CreateN_PE_ART(objN_PE_ART, ref objBasicTools);
                    scope.SetScopeReturnValue(returnValue);
                    return returnValue;

				}
				catch (Exception ex)
				{
                    DmsRecorder.RecordError(LegacySqlModule.CreateN_PE_ART, ex);
                    throw;
				}

			}
		}
		#endregion

		#region Public Shadows Function CreateN_PA_ART(objN_PA_ART As CN_PA_ART, ByRef objBasicTools As CBasicTools) As Boolean
		[DispId(1610809352)]
		public bool CreateN_PA_ART([In][MarshalAs(UnmanagedType.Interface)] CN_PA_ART objN_PA_ART, [In][Out][MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
		{
            // Null input is traced as "<null>" so that opening the scope cannot throw.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.ComIn, LegacySqlModule.CreateN_PA_ART, objN_PA_ART != null ? objN_PA_ART.ToString() : "<null>"))
			{
				try
				{
					// Both arguments pass straight through, and only the bool result is recorded.
					bool returnValue = ComServerInstance.CreateN_PA_ART(objN_PA_ART, ref objBasicTools);
                    scope.SetScopeReturnValue(returnValue);
                    return returnValue;

				}
				catch (Exception ex)
				{
                    DmsRecorder.RecordError(LegacySqlModule.CreateN_PA_ART, ex);
                    throw;
				}

			}
		}
		#endregion

		#region Public Shadows Function CreateN_PE_DOKUART(objN_PE_DOKUART As CN_PE_DOKUART, ByRef objBasicTools As CBasicTools) As Boolean
		[DispId(1610809353)]
		public bool CreateN_PE_DOKUART([In][MarshalAs(UnmanagedType.Interface)] CN_PE_DOKUART objN_PE_DOKUART, [In][Out][MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
		{
            // The op code given to RecordScope must match the one given to RecordError below, so
            // that an error pairs with its call in the trace.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.ComIn, LegacySqlModule.CreateN_PE_DOKUART, objN_PE_DOKUART != null ? objN_PE_DOKUART.ToString() : "<null>"))
			{
				try
				{
					bool returnValue = ComServerInstance.CreateN_PE_DOKUART(objN_PE_DOKUART, ref objBasicTools);
                    scope.SetScopeReturnValue(returnValue);
                    return returnValue;

				}
				catch (Exception ex)
				{
                    DmsRecorder.RecordError(LegacySqlModule.CreateN_PE_DOKUART, ex);
                    throw;
				}

			}
		}
		#endregion

		#region Public Shadows Function CreateN_PA_DOKUART(objN_PA_DOKUART As CN_PA_DOKUART, ByRef objBasicTools As CBasicTools) As Boolean
		[DispId(1610809354)]
		public bool CreateN_PA_DOKUART([In][MarshalAs(UnmanagedType.Interface)] CN_PA_DOKUART objN_PA_DOKUART, [In][Out][MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
		{
            // This follows the same scope, forward, record and rethrow pattern as the other Create
            // methods.
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.ComIn, LegacySqlModule.CreateN_PA_DOKUART, objN_PA_DOKUART != null ? objN_PA_DOKUART.ToString() : "<null>"))
			{
				try
				{
					bool returnValue = ComServerInstance.CreateN_PA_DOKUART(objN_PA_DOKUART, ref objBasicTools);
                    scope.SetScopeReturnValue(returnValue);
                    return returnValue;

				}
				catch (Exception ex)
				{
                    // The error is recorded under CreateN_PA_DOKUART, matching the scope opened
                    // for this call.
                    DmsRecorder.RecordError(LegacySqlModule.CreateN_PA_DOKUART, ex);
                    throw;
				}

			}
		}
		#endregion
    }
	}
