/*
 * Forwards each of seven legacy SQL module calls to ComServerInstance and wraps every call in a
 * recorder scope. The scope is opened with an op code and a text form of the main argument, and
 * receives the boolean result only when the call succeeds. A failing call is sent to
 * DmsRecorder.RecordError under the same op code and rethrown unchanged. Disposing the scope with
 * using closes it on both paths, so every method follows the same order: open scope, call server,
 * record result or error, close scope.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interop.Adapter;

namespace TorriRio
{
	public partial class CSQLClass : BaseCoClass, CSQL, _CSQL
	{
		/// <summary>
		/// COM clients that bind late invoke by these consecutive dispatch ids, so changing or
		/// reusing a value sends their calls to the wrong method.
		/// </summary>
		[DispId(1610809355)]
		public bool CreateN_KZL_NL([In, MarshalAs(UnmanagedType.Interface)] CN_KZL_NL objN_KZL_NL, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
		{
			// The record argument is turned into text with ToString before the server sees it, and
			// a null argument is logged as the literal "<null>" instead of throwing here.
			using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Headless, OpCodes.LegacySqlModule.CreateN_KZL_NL, objN_KZL_NL != null ? objN_KZL_NL.ToString() : "<null>"))
			{
				try
				{
										// The server result is cast to bool inside the try, so a
										// non-boolean result makes the cast throw and the catch
										// records it like a server failure. Passing objBasicTools
										// by ref lets the server replace the object and have the
										// caller see the new reference.
										bool result = (bool)(ComServerInstance.CreateN_KZL_NL(objN_KZL_NL, ref objBasicTools));
					// This is reached only after the call and the cast succeed, so a failed call
					// closes its scope with no return value set.
					scope.SetScopeReturnValue(result);
					return result;
				}
				catch (Exception __ex)
				{
															// The bare throw rethrows the same exception with
															// its stack trace intact, after it has been
															// recorded.
															DmsRecorder.RecordError(OpCodes.LegacySqlModule.CreateN_KZL_NL, __ex);
					throw;
				}
			}}


		[DispId(1610809356)]
		public bool CreateN_KZL_SACHGEBIET([In, MarshalAs(UnmanagedType.Interface)] CN_KZL_SACHGEBIET objN_KZL_SACHGEBIET, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
		{
			using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Headless, OpCodes.LegacySqlModule.CreateN_KZL_SACHGEBIET, objN_KZL_SACHGEBIET != null ? objN_KZL_SACHGEBIET.ToString() : "<null>"))
			{
				try
				{
										// Same pattern as the other create methods, differing only
										// in the server method and op code.
										bool result = (bool)(ComServerInstance.CreateN_KZL_SACHGEBIET(objN_KZL_SACHGEBIET, ref objBasicTools));
					scope.SetScopeReturnValue(result);
					return result;
				}
				catch (Exception __ex)
				{
															DmsRecorder.RecordError(OpCodes.LegacySqlModule.CreateN_KZL_SACHGEBIET, __ex);
					throw;
				}
			}}


		[DispId(1610809357)]
		public bool CreateN_KZL_UNTERNEHMEN([In, MarshalAs(UnmanagedType.Interface)] CN_KZL_UNTERNEHMEN objN_KZL_UNTERNEHMEN, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
		{
			using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Headless, OpCodes.LegacySqlModule.CreateN_KZL_UNTERNEHMEN, objN_KZL_UNTERNEHMEN != null ? objN_KZL_UNTERNEHMEN.ToString() : "<null>"))
			{
				try
				{
										bool result = (bool)(ComServerInstance.CreateN_KZL_UNTERNEHMEN(objN_KZL_UNTERNEHMEN, ref objBasicTools));
					scope.SetScopeReturnValue(result);
					return result;
				}
				catch (Exception __ex)
				{
															DmsRecorder.RecordError(OpCodes.LegacySqlModule.CreateN_KZL_UNTERNEHMEN, __ex);
					throw;
				}
			}}


		[DispId(1610809358)]
		public bool CreateN_MANDANT([In, MarshalAs(UnmanagedType.Interface)] CN_MANDANT objN_MANDANT, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
		{
			using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Headless, OpCodes.LegacySqlModule.CreateN_MANDANT, objN_MANDANT != null ? objN_MANDANT.ToString() : "<null>"))
			{
				try
				{
										// A false result is returned and recorded like true; only
										// exceptions take the error path.
										bool result = (bool)(ComServerInstance.CreateN_MANDANT(objN_MANDANT, ref objBasicTools));
					scope.SetScopeReturnValue(result);
					return result;
				}
				catch (Exception __ex)
				{
															DmsRecorder.RecordError(OpCodes.LegacySqlModule.CreateN_MANDANT, __ex);
					throw;
				}
			}}


		[DispId(1610809359)]
		public bool CreateN_MANDANT_GRUPPE([In, MarshalAs(UnmanagedType.Interface)] CN_MANDANT_GRUPPE objN_MANDANT_GRUPPE, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
		{
			using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Headless, OpCodes.LegacySqlModule.CreateN_MANDANT_GRUPPE, objN_MANDANT_GRUPPE != null ? objN_MANDANT_GRUPPE.ToString() : "<null>"))
			{
				try
				{
										bool result = (bool)(ComServerInstance.CreateN_MANDANT_GRUPPE(objN_MANDANT_GRUPPE, ref objBasicTools));
					scope.SetScopeReturnValue(result);
					return result;
				}
				catch (Exception __ex)
				{
															DmsRecorder.RecordError(OpCodes.LegacySqlModule.CreateN_MANDANT_GRUPPE, __ex);
					throw;
				}
			}}


		[DispId(1610809360)]
		public bool CreateN_MANDANT_KATEGORIE([In, MarshalAs(UnmanagedType.Interface)] CN_MANDANT_KATEGORIE objN_MANDANT_KATEGORIE, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
		{
			using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Headless, OpCodes.LegacySqlModule.CreateN_MANDANT_KATEGORIE, objN_MANDANT_KATEGORIE != null ? objN_MANDANT_KATEGORIE.ToString() : "<null>"))
			{
				try
				{
										bool result = (bool)(ComServerInstance.CreateN_MANDANT_KATEGORIE(objN_MANDANT_KATEGORIE, ref objBasicTools));
					scope.SetScopeReturnValue(result);
					return result;
				}
				catch (Exception __ex)
				{
															DmsRecorder.RecordError(OpCodes.LegacySqlModule.CreateN_MANDANT_KATEGORIE, __ex);
					throw;
				}
			}}


		[DispId(1610809361)]
		public bool DeleteDMS_Table([In, MarshalAs(UnmanagedType.BStr)] string strTableName, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
		{
			// Unlike the create methods, the table name goes to the scope as it is, so a null name
			// is not replaced with "<null>".
			using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Headless, OpCodes.LegacySqlModule.DeleteDMS_Table, strTableName))
			{
				try
				{
										// The name reaches the server without being checked or
										// changed here.
										bool result = (bool)(ComServerInstance.DeleteDMS_Table(strTableName, ref objBasicTools));
					scope.SetScopeReturnValue(result);
					return result;
				}
				catch (Exception __ex)
				{
															// Recording happens before the rethrow, while the
															// scope is still open.
															DmsRecorder.RecordError(OpCodes.LegacySqlModule.DeleteDMS_Table, __ex);
					throw;
				}
			}}

	}
}
