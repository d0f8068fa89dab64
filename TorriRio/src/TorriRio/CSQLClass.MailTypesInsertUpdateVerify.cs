/*
 * Each public method forwards one call to ComServerInstance inside a recorder scope, which is
 * opened with the ClassicModuleCall reason, the method's own LegacySql2Module op code and the
 * argument's text. On success the boolean result is stored on the scope before it is returned. On
 * any exception the error is recorded under the same op code and then rethrown. The scope is
 * disposed by the using block on both paths. Reference parameters are passed straight through, so
 * whatever the component writes into them reaches the COM caller unchanged.
 */
using System;
using System.Runtime.InteropServices;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interop.Adapter;
namespace TorriRio
{
	public partial class CSQLClass : BaseCoClass, CSQL, _CSQL
	{

		/// <summary>
		/// Late-bound COM clients call this method through this dispatch identifier. The seven
		/// identifiers in the class run in sequence from 1610809425 to 1610809431, so changing one
		/// changes what those callers bind to.
		/// </summary>
		[DispId(1610809425)]
		public bool InsertN_PA_DOKUART([In, MarshalAs(UnmanagedType.Interface)] CN_PA_DOKUART objN_PA_DOKUART, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
		{
			// The argument's ToString text is computed before the scope opens. A null argument is
			// logged as the literal "<null>" rather than failing here, and the null is still
			// forwarded to the component.
			using (var ___recorderScope___ = global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.ClassicModuleCall, global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.InsertN_PA_DOKUART, objN_PA_DOKUART != null ? objN_PA_DOKUART.ToString() : "<null>"))
			{
				try
				{
					// The false default is always overwritten by the next line or left unused when
					// the call throws.
					bool functionReturnValue = default(bool);
					// objBasicTools is passed by ref, so a reference the component assigns to it
					// flows back to this method's caller.
					functionReturnValue = ComServerInstance.InsertN_PA_DOKUART(objN_PA_DOKUART, ref objBasicTools);
					// The return value is attached only on the success path, so a scope that ends
					// by exception carries no result.
					___recorderScope___.SetScopeReturnValue(functionReturnValue);
					return functionReturnValue;
				}
			catch (Exception ex)
				{
					Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.InsertN_PA_DOKUART, ex);
					// The bare throw keeps the original stack trace. Because the catch sits inside
					// the using block, RecordError runs before the scope is disposed.
					throw;
				}
			}
		}

		/// <summary>
		/// This method follows the same record, forward, record-result pattern as the first insert,
		/// with only the argument type and op code changed.
		/// </summary>
		[DispId(1610809426)]
		public bool InsertN_PE_DOKUART([In, MarshalAs(UnmanagedType.Interface)] CN_PE_DOKUART objN_PE_DOKUART, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
		{
			using (var ___recorderScope___ = global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.ClassicModuleCall, global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.InsertN_PE_DOKUART, objN_PE_DOKUART != null ? objN_PE_DOKUART.ToString() : "<null>"))
			{
				try
				{
					bool functionReturnValue = default(bool);
					// The CN_PE_DOKUART object goes to the component unchanged, including when it
					// is null.
					functionReturnValue = ComServerInstance.InsertN_PE_DOKUART(objN_PE_DOKUART, ref objBasicTools);
					___recorderScope___.SetScopeReturnValue(functionReturnValue);
					return functionReturnValue;
				}
			catch (Exception ex)
				{
					// The error is logged under the InsertN_PE_DOKUART op code, so failures can be
					// matched to their scope by op code.
					Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.InsertN_PE_DOKUART, ex);
					throw;
				}
			}
		}

		/// <summary>
		/// This update has the same shape as the inserts and takes a CN_PA_ART object.
		/// </summary>
		[DispId(1610809427)]
		public bool UpdateN_PA_ART([In, MarshalAs(UnmanagedType.Interface)] CN_PA_ART objN_PA_ART, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
		{
			using (var ___recorderScope___ = global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.ClassicModuleCall, global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.UpdateN_PA_ART, objN_PA_ART != null ? objN_PA_ART.ToString() : "<null>"))
			{
				try
				{
					bool functionReturnValue = default(bool);
					// The boolean result comes straight from the component, and this wrapper adds
					// no meaning to true or false.
					functionReturnValue = ComServerInstance.UpdateN_PA_ART(objN_PA_ART, ref objBasicTools);
					___recorderScope___.SetScopeReturnValue(functionReturnValue);
					return functionReturnValue;
				}
			catch (Exception ex)
				{
					Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.UpdateN_PA_ART, ex);
					throw;
				}
			}
		}

		[DispId(1610809428)]
		public bool UpdateN_PA_DOKUART([In, MarshalAs(UnmanagedType.Interface)] CN_PA_DOKUART objN_PA_DOKUART, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
		{
			using (var ___recorderScope___ = global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.ClassicModuleCall, global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.UpdateN_PA_DOKUART, objN_PA_DOKUART != null ? objN_PA_DOKUART.ToString() : "<null>"))
			{
				try
				{
					bool functionReturnValue = default(bool);
					// The result is passed back without any check, so any interpretation of the
					// flag belongs to the caller.
					functionReturnValue = ComServerInstance.UpdateN_PA_DOKUART(objN_PA_DOKUART, ref objBasicTools);
					___recorderScope___.SetScopeReturnValue(functionReturnValue);
					return functionReturnValue;
				}
			catch (Exception ex)
				{
					Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.UpdateN_PA_DOKUART, ex);
					throw;
				}
			}
		}

		[DispId(1610809429)]
		public bool UpdateN_PE_DOKUART([In, MarshalAs(UnmanagedType.Interface)] CN_PE_DOKUART objN_PE_DOKUART, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
		{
			using (var ___recorderScope___ = global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.ClassicModuleCall, global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.UpdateN_PE_DOKUART, objN_PE_DOKUART != null ? objN_PE_DOKUART.ToString() : "<null>"))
			{
				try
				{
					bool functionReturnValue = default(bool);
					// objBasicTools is again shared by reference, so the component's changes to it
					// persist after this call returns.
					functionReturnValue = ComServerInstance.UpdateN_PE_DOKUART(objN_PE_DOKUART, ref objBasicTools);
					___recorderScope___.SetScopeReturnValue(functionReturnValue);
					return functionReturnValue;
				}
			catch (Exception ex)
				{
					Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.UpdateN_PE_DOKUART, ex);
					throw;
				}
			}
		}

		/// <summary>
		/// The verify methods add a ref bool, bVorhanden, marked In and Out. The caller's value
		/// reaches the component, and whatever the component writes to it is returned to the
		/// caller.
		/// </summary>
		[DispId(1610809430)]
		public bool VerifyN_PA_ART([In, MarshalAs(UnmanagedType.Interface)] CN_PA_ART objN_PA_ART, [In, Out] ref bool bVorhanden, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
		{
			using (var ___recorderScope___ = global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.ClassicModuleCall, global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.VerifyN_PA_ART, objN_PA_ART != null ? objN_PA_ART.ToString() : "<null>"))
			{
				try
				{
					bool functionReturnValue = default(bool);
					// The arguments go in the order the component method expects: the object, then
					// bVorhanden, then objBasicTools.
					functionReturnValue = ComServerInstance.VerifyN_PA_ART(objN_PA_ART, ref bVorhanden, ref objBasicTools);
					// Only the method's boolean return is recorded, while the value of bVorhanden
					// after the call is not passed to the scope.
					___recorderScope___.SetScopeReturnValue(functionReturnValue);
					return functionReturnValue;
				}
			catch (Exception ex)
				{
					Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.VerifyN_PA_ART, ex);
					throw;
				}
			}
		}

		/// <summary>
		/// This method works like VerifyN_PA_ART but takes a CN_PA_DOKUART object and uses its own
		/// op code.
		/// </summary>
		[DispId(1610809431)]
		public bool VerifyN_PA_DOKUART([In, MarshalAs(UnmanagedType.Interface)] CN_PA_DOKUART objN_PA_DOKUART, [In, Out] ref bool bVorhanden, [In, Out, MarshalAs(UnmanagedType.Interface)] ref CGlobalVars objBasicTools)
		{
			using (var ___recorderScope___ = global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordScope(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.Reasons.ClassicModuleCall, global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.VerifyN_PA_DOKUART, objN_PA_DOKUART != null ? objN_PA_DOKUART.ToString() : "<null>"))
			{
				try
				{
					bool functionReturnValue = default(bool);
					// If the component throws, bVorhanden and objBasicTools may not reflect a
					// completed call when the exception reaches the caller.
					functionReturnValue = ComServerInstance.VerifyN_PA_DOKUART(objN_PA_DOKUART, ref bVorhanden, ref objBasicTools);
					___recorderScope___.SetScopeReturnValue(functionReturnValue);
					return functionReturnValue;
				}
			catch (Exception ex)
				{
					Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder.RecordError(global::Torderel.PeldeRel.Shared.Interfaces.Recorder.OpCodes.LegacySql2Module.VerifyN_PA_DOKUART, ex);
					// The exception leaves the method after RecordError, so the caller sees the
					// component's failure and not a false result.
					throw;
				}
			}
		}
	}
}
