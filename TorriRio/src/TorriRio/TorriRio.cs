/*
 * Exposes three COM-creatable classes to legacy clients: a holder of field descriptions made of
 * plain auto-properties, a document wrapper that saves changes, and a formatter that forwards work
 * to a formatting service or to the wrapped COM server. Each entry point opens or writes a
 * DmsRecorder trace record. The document and formatter classes obtain their native objects through
 * BaseCoClass helpers such as ToNative and ComServerInstance. Saving follows a fixed order: reject
 * null, check for a checkout, lock, save, then unlock in finally if the lock was taken. Non-system
 * exceptions are recorded and become false or the unformatted input, while system exceptions are
 * rethrown.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using Torderel.PeldeRel.Shared.Saperion;
using Torderel.PeldeRel.Shared.Saperion.Presentation.Services;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interop.Adapter;

namespace TorriRio
{
	[Guid("A732215F-C3AA-474E-BC79-A30E99A21335")] [ProgId("TorriRio.CDDCField")] [ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)] [TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class CDDCFieldClass : CDDCField, _CDDCField
	{
		// Beinhaltet den ctor mit dem Recorder

		public CDDCFieldClass()
		{
			DmsRecorder.RecordError(OpCodes.LegacyInfrastructureModule.ConstructorCall, this.GetType().FullName);
		}

		/// <summary>
		/// Each property's getter and setter share that property's DispId, so late-bound callers
		/// reach one member for both reading and writing. The values are only stored; nothing in
		/// this class reads them.
		/// </summary>
		[DispId(1073938432)] public bool hasLookuptable {[DispId(1073938432)] get; [DispId(1073938432)] set; }

		[DispId(1073938433)] public bool isIndex {[DispId(1073938433)] get; [DispId(1073938433)] set; }

		[DispId(1073938434)] public bool isMandatory {[DispId(1073938434)] get; [DispId(1073938434)] set; }

		[DispId(1073938435)] public bool isMultiValue {[DispId(1073938435)] get; [DispId(1073938435)] set; }

		[DispId(1073938436)] public bool isUnique {[DispId(1073938436)] get; [DispId(1073938436)] set; }

		[DispId(1073938437)] public int Length {[DispId(1073938437)] get; [DispId(1073938437)] set; }

		[DispId(1073938438)] public string LookupTableDef {[return: MarshalAs(UnmanagedType.BStr)] [DispId(1073938438)] get; [param: MarshalAs(UnmanagedType.BStr)] [DispId(1073938438)] set; }

		[DispId(1073938439)] public string LookupTableField {[return: MarshalAs(UnmanagedType.BStr)] [DispId(1073938439)] get; [param: MarshalAs(UnmanagedType.BStr)] [DispId(1073938439)] set; }

		[DispId(1073938440)] public bool LookupTableDirect {[DispId(1073938440)] get; [DispId(1073938440)] set; }

		[DispId(1073938441)] public string LookupTableMask {[return: MarshalAs(UnmanagedType.BStr)] [DispId(1073938441)] get; [param: MarshalAs(UnmanagedType.BStr)] [DispId(1073938441)] set; }

		[DispId(1073938442)] public string MultiValueSeparators {[return: MarshalAs(UnmanagedType.BStr)] [DispId(1073938442)] get; [param: MarshalAs(UnmanagedType.BStr)] [DispId(1073938442)] set; }

		[DispId(1073938443)] public string Name {[return: MarshalAs(UnmanagedType.BStr)] [DispId(1073938443)] get; [param: MarshalAs(UnmanagedType.BStr)] [DispId(1073938443)] set; }

		[DispId(1073938444)] public string Tooltip {[return: MarshalAs(UnmanagedType.BStr)] [DispId(1073938444)] get; [param: MarshalAs(UnmanagedType.BStr)] [DispId(1073938444)] set; }

		[DispId(1073938445)] public int typType {[DispId(1073938445)] get; [DispId(1073938445)] set; }

		[DispId(1073938446)] public string TypeText {[return: MarshalAs(UnmanagedType.BStr)] [DispId(1073938446)] get; [param: MarshalAs(UnmanagedType.BStr)] [DispId(1073938446)] set; }

		[DispId(1610809344)] public bool Clear()
		{
			return true;
		}
	}

	[Guid("CBF5D106-6043-4FD7-B5D0-758A080E896C")] [ProgId("TorriRio.CDokument")]
	[ClassInterface(ClassInterfaceType.AutoDispatch)] [ComVisible(true)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[DmsLegacyProgId("RalvaNixDMSBLegacy.CDokument")]
	public class CDokumentClass : BaseCoClass, CDokument, _CDokument
	{
		public CDokumentClass()
		{
			using (DmsRecorder.RecordScope(Reasons.API, OpCodes.LegacyOtherTypesModule.CDokumentConstructor, "constructor"))
			{
			}
		}

		[DispId(1610809346)]
		public bool SaveChangesEx([MarshalAs(UnmanagedType.IDispatch), In, Out] ref object oDocument, [In, Out] ref bool bSilent)
		{
			bool result;
			// locked turns true only after Lock succeeds, so the finally block unlocks only a
			// document this call locked. A failure during validation or conversion never reaches
			// Unlock.
			bool locked = false;
			IDocument document = null;

			// The scope records the document's ToString text, or <null>, before any validation
			// runs.
			using (var scope = DmsRecorder.RecordScope(Reasons.API, OpCodes.LegacyOtherTypesModule.SaveChangesEx, oDocument != null ? oDocument.ToString() : "<null>"))
			{
				try
				{
					if (oDocument == null)
					{
						throw new DmsInfrastructureException("Es wurde kein gültiges Dokument (<null>) übergeben");
					}

					// ToNative turns the IDispatch object from the COM caller into the IDocument
					// used by every later step.
					document = this.ToNative<IDocument>(oDocument);
					string documentNumber = document.GetProperty("DOKU_NR");
					scope.RecordInformation("document {0} in progress...", documentNumber);

					// A non-empty CheckedBy name means someone else holds the document, so the
					// call fails before trying to lock it, and the message names that holder.
					string checkedBy = document.CheckedBy();
					if (!string.IsNullOrEmpty(checkedBy))
					{
						throw new DmsInfrastructureException(string.Format(CultureInfo.CurrentCulture, "Das Dokument <{0}> kann nicht geändert werden.\nEs wird von <{1}> bearbeitet.", documentNumber, checkedBy));
					}

					// Lock returning false is treated like a checkout, but the message cannot name
					// a holder.
					locked = document.Lock();
					if (!locked)
					{
						throw new DmsInfrastructureException(string.Format(CultureInfo.CurrentCulture, "Das Dokument <{0}> kann nicht geändert werden.\nEs wird bereits bearbeitet.", documentNumber));
					}

					// A false return from SaveChanges is turned into an exception, so it takes the
					// same path as the other failures: recording, optional message box and a false
					// result.
					result = document.SaveChanges();
					if (!result)
					{
						throw new DmsInfrastructureException(string.Format(CultureInfo.CurrentCulture, "Die Änderungen für das Dokument <{0}> konnten nicht gespeichert werden.", documentNumber));
					}

					scope.RecordInformation("SaveChanges successfull");
				}
				catch (Exception ex)
				{
					// System exceptions, as judged by DmsExceptionHelper, are rethrown unchanged
					// after finally has unlocked. Every other exception becomes a false return.
					if (DmsExceptionHelper.IsSystemException(ex))
					{
						throw;
					}
					// Walks the InnerException chain so each nested cause gets its own error
					// record. For example, a wrapper around one inner failure yields two records.
					for (Exception current = ex; current != null; current = current.InnerException)
					{
						DmsRecorder.RecordError(OpCodes.LegacyOtherTypesModule.SaveChangesEx, current);
					}
					// bSilent suppresses only the message box; the errors are recorded either way.
					// Only the outermost exception's message is shown.
					if (!bSilent)
					{
						MessageBox.Show(ex.Message, "PELDEREL classic", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
					result = false;
				}
				finally
				{
					// Runs on success, on a handled failure and on a rethrow alike, so a taken
					// lock is released on every path.
					if (locked)
					{
						document.Unlock();
						scope.RecordInformation("Unlock done!");
					}
				}

				// Reached only when no exception escaped, so the recorded value is true after a
				// successful save or false after a handled failure.
				scope.SetScopeReturnValue(result);
			}

			return result;
		}
	}

	[Guid("31AB5371-D8E1-4106-B69D-585F7B0C6671")] [ProgId("TorriRio.CFormatter")]
	[ClassInterface(ClassInterfaceType.AutoDispatch)] [ComVisible(true)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[DmsLegacyProgId("RalvaNixDMSBLegacy.CFormatter")]
	public class CFormatterClass : BaseCoClass, CFormatter, _CFormatter
	{
		/// <summary>
		/// Backing field for m_objBasicTools, kept next to the value held by ComServerInstance.
		/// </summary>
		private CGlobalVars _m_objBasicTools;

		public CFormatterClass()
		{
			using (DmsRecorder.RecordScope(Reasons.API, OpCodes.LegacyFormatterModule.CFormatterConstructor, "constructor"))
			{
			}
		}

		[DispId(1073938432)] public CGlobalVars m_objBasicTools 
		{
			[DispId(1073938432)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get 
			{
				DmsRecorder.Record(Reasons.DebugCallTracking, OpCodes.LegacyFormatterModule.m_objBasicTools, "getter"); 

				if (_m_objBasicTools != null)
				{
					object objectResult = this.ComServerInstance.m_objBasicTools;
					_m_objBasicTools = this.FromNativeInterface<CGlobalVars>(objectResult, ref _m_objBasicTools);
				}

				return _m_objBasicTools;
			}
			[DispId(1073938432)]
			[param: MarshalAs(UnmanagedType.Interface)]
			set
			{
				DmsRecorder.Record(Reasons.DebugCallTracking, OpCodes.LegacyFormatterModule.m_objBasicTools, "setter: {0}", value); 

				// The setter updates both the managed backing field and the wrapped COM server,
				// handing the server the native form that AsNativeInterface produces.
				_m_objBasicTools = this.SetBackingField<CGlobalVars>(value, ref _m_objBasicTools);
                this.ComServerInstance.m_objBasicTools = AsNativeInterface(value);
			} 
		}
		
		/// <summary>
		/// Restricted in the type library and declared PreserveSig, this member does no work beyond
		/// opening a scope and recording an error on every call.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)] [MethodImpl(MethodImplOptions.PreserveSig)]
		[DispId(1610743809)]
		public void Missing8()
		{
			using (DmsRecorder.RecordScope(Reasons.API, OpCodes.LegacyFormatterModule.Missing, "8"))
			{
				DmsRecorder.RecordError(OpCodes.LegacyFormatterModule.Missing, "mssing method - NO method (8)"); 
				return;
			}
		}

		[DispId(1610809344)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public string FormatValue([MarshalAs(UnmanagedType.BStr), In, Out] ref string strFieldName, [MarshalAs(UnmanagedType.BStr), In, Out] ref string strFieldValue)
		{
			// result starts as the untouched input, so a missing service or a handled exception
			// returns strFieldValue as given. For example, with no registered service,
			// FormatValue("X", "abc") returns "abc".
			string result = strFieldValue;

			using (var scope = DmsRecorder.RecordScope(Reasons.API, OpCodes.LegacyFormatterModule.FormatValue, "{0} | {1}", strFieldName, strFieldValue))
			{
				try
				{
					// The service is looked up on every call rather than cached in the instance.
					IDmsInputFormatterService service = DmsServiceProvider.GetService<IDmsInputFormatterService>();
					if (service != null)
					{
						result = service.FormatValueByField(strFieldName, strFieldValue);
					}
					else
					{
						DmsRecorder.RecordError(OpCodes.LegacyFormatterModule.FormatValue, "IDmsInputFormatterService not found"); 
					}
                    
                    // The return value is recorded only on the success path; the catch path
                    // returns without setting it.
                    scope.SetScopeReturnValue(result);
					return result;
				}
				catch (Exception ex)
				{
					// Same split as in SaveChangesEx: system exceptions escape, and all others are
					// recorded and swallowed.
					if (DmsExceptionHelper.IsSystemException(ex))
					{
						throw;
					}
					DmsRecorder.RecordError(OpCodes.LegacyFormatterModule.FormatValue, ex); 
					return result;
				}
			}
        }
		
		[DispId(1610809349)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public string CheckFORMATREGEL([MarshalAs(UnmanagedType.BStr), In, Out] ref string strFORMATREGEL)
		{
			using (var scope = DmsRecorder.RecordScope(Reasons.API, OpCodes.LegacyFormatterModule.CheckFORMATREGEL, strFORMATREGEL))
			{
				try
				{
					// Unlike FormatValue, this forwards straight to the wrapped COM server and
					// casts its late-bound result to string. The ref argument is passed on, so a
					// change the server makes to it flows back to the COM caller.
					var result = ((string)(this.ComServerInstance.CheckFORMATREGEL(ref strFORMATREGEL)));
                    scope.SetScopeReturnValue(result);
                    return result;
				}
				catch (Exception ex)
				{
					// Every exception is recorded and then rethrown, so failures here always reach
					// the caller.
					DmsRecorder.RecordError(OpCodes.LegacyFormatterModule.CheckFORMATREGEL, ex);
					throw;
				}
			}
		}
	}
}
