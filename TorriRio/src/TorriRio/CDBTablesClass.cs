/*
 * Exposes a COM-creatable, late-bound object through which older clients query and change database
 * tables. Most methods open a trace scope, pass their arguments by reference to the native server
 * reached through ComServerInstance, record the boolean result and, on failure, log the exception
 * and rethrow it. Field values and archive numbers come instead from a datastore management
 * service, which is resolved on first use and then kept for the object's lifetime. Those results
 * are turned into a VBA collection or a semicolon-separated string. The m_objBasicTools property
 * keeps one shared object in step between this wrapper and the native server.
 */
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Saperion.Interfaces.Data;
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interop.Adapter;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

namespace TorriRio
{
	/// <summary>Die Klasse CDBTables ist das Herz der Datenbankting.</summary>
	[Guid("4CB1840D-ADF3-4811-8F71-2B8E7989B8ED")]
	[System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComVisible(true)]
	[ProgId("TorriRio.CDBTables")]
	[DmsLegacyProgId("WelriRexStdDMSBLegacy.CDBTables")]
	[SuppressMessage("Major Code Smell", "S1104:Fields should not have public accessibility", Justification = "other modules access this field in native code")]
	public class CDBTablesClass : BaseCoClass, CDBTables, _CDBTables
	{
	    /// <summary>
	    /// Stays null until GetFieldValues or GetArchiveNumbers first reads
	    /// DatastoreManagementService; after that the same service instance is reused.
	    /// </summary>
	    private IDmsDatastoreManagementService _datastoreManagement;
		/// <summary>
		/// Cached managed wrapper behind m_objBasicTools.
		/// </summary>
		private CGlobalVars _m_objBasicTools;

		/// <summary>
		/// Public field-like property that native modules read and write directly; both accessors
		/// trace every access.
		/// </summary>
		[DispId(1073938432)]
		public CGlobalVars m_objBasicTools 
        {
			[DispId(1073938432)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get
			{
				DmsRecorder.Record(Reasons.PropertyAccess, OpCodes.LegacyDbTablesModule.m_objBasicTools, "getter");

				if (_m_objBasicTools != null)
				{
					_m_objBasicTools = FromNativeInterface<CGlobalVars>((object)ComServerInstance.m_objBasicTools, ref _m_objBasicTools);
				}

				return _m_objBasicTools;
			}
			[DispId(1073938432)]
			[param: MarshalAs(UnmanagedType.Interface)]
			set
			{
				// The setter updates the local backing field first and then hands the native
				// interface form of the value to the server, so the wrapper and the server end up
				// holding the same object.
				DmsRecorder.Record(Reasons.PropertyAccess, OpCodes.LegacyDbTablesModule.m_objBasicTools, "setter: {0}", value);
                _m_objBasicTools = SetBackingField<CGlobalVars>(value, ref _m_objBasicTools);
                ComServerInstance.m_objBasicTools = AsNativeInterface(value);
            }
		}

		/// <summary>Konstruktor aka "Initialize" - Ereignis.</summary>
		public CDBTablesClass()
		{
			// The scope is opened and closed straight away, so constructing the object only leaves
			// a trace entry; no server call or service lookup happens here.
			using (DmsRecorder.RecordScope(Reasons.DbTableRelatedQueries, OpCodes.LegacyDbTablesModule.CDbTablesConstructor, "constructor"))
			{ }
		}

        private IDmsDatastoreManagementService DatastoreManagementService
        {
            get
            {
                // The null check avoids the LazyInitializer call on every read; EnsureInitialized
                // then publishes a single instance even if two threads arrive here together,
                // although the factory may run more than once.
                if (_datastoreManagement == null)
                {
					_datastoreManagement = LazyInitializer.EnsureInitialized(ref _datastoreManagement, () => DmsServiceProvider.GetService<IDmsDatastoreManagementService>());
				}

                return _datastoreManagement;
            }
        }		

		/// <summary>
		/// FRestricted hides this entry from macro-language callers. If it is invoked anyway, it
		/// only records an error under the Missing op code and returns nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[DispId(1610743809)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		public void Missing8()
		{
			using (DmsRecorder.RecordScope(Reasons.DbTableRelatedQueries, OpCodes.LegacyDbTablesModule.Missing, "8"))
			{
				DmsRecorder.RecordError(OpCodes.LegacyDbTablesModule.Missing, "NO COM-method! (8)");
			}
		}

        /// <summary>Die Prozedur xGetTableNames liest alle in der aktuellen ARELDB vorhandenen Tabellennamen aus.</summary>
        /// <param name="colTableNames">
		/// ByRef colTableNames As VBA.Collection</param>
        [DispId(1610809346)]
		public bool GetTableNames([In] [Out] [MarshalAs(UnmanagedType.Interface)] ref VBA.Collection colTableNames)
        {
			// The scope writes the call and its arguments to the trace and receives the return
			// value before it is disposed. A null collection is traced as "<null>" so that
			// formatting never fails.
			using (var scope = DmsRecorder.RecordScope(Reasons.DbTableRelatedQueries, OpCodes.LegacyDbTablesModule.GetTableNames,
                colTableNames != null ? colTableNames.ToString() : "<null>"))
			{
				try
				{
					// A null collection is replaced by a new one, so the native server always gets
					// a collection to fill and the caller receives it back through the ref
					// parameter.
					if (colTableNames == null) colTableNames = CreateVbaCollection();

					bool retVal = ComServerInstance.GetTableNames(ref colTableNames);
					
					scope.SetScopeReturnValue(retVal);
					return retVal;
				}
				catch (Exception e)
				{
					DmsRecorder.RecordError(OpCodes.LegacyDbTablesModule.GetTableNames, e);
					// A bare throw passes the original exception and stack trace on to the COM
					// caller once it has been recorded.
					throw;
				}
			}
        }

        /// <summary>Die Funktion xGetTableFields liefert alle Feldnamen einer bestimmten Tabelle zurück.</summary>
        /// <param name="strTableName">ByRef strTableName As String</param>
        /// <param name="colTableFields">
		/// ByRef colTableFields As VBA.Collection</param>
        [DispId(1610809347)]
		public bool GetTableFields([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strTableName, [In] [Out] [MarshalAs(UnmanagedType.Interface)] ref VBA.Collection colTableFields)
        {
			using (var scope = DmsRecorder.RecordScope(Reasons.DbTableRelatedQueries, OpCodes.LegacyDbTablesModule.GetTableFields,
                "{0} | {1}", strTableName, colTableFields != null ? colTableFields.ToString() : "<null>"))
			{
				try
				{
					// As in GetTableNames, a null collection becomes an empty one before the
					// native call. The table name is also passed by reference, so any change the
					// server makes to it reaches the caller.
					if (colTableFields == null) colTableFields = CreateVbaCollection();

					bool retVal = ComServerInstance.GetTableFields(ref strTableName, ref colTableFields);
					
					scope.SetScopeReturnValue(retVal);
					return retVal;
				}
				catch (Exception e)
				{
					DmsRecorder.RecordError(OpCodes.LegacyDbTablesModule.GetTableFields, e);
					throw;
				}
			}
        }

        /// <summary>
        /// The function xGetFieldValues returns the values of a specific field.
        /// </summary>
        /// <param name="strTableName">byRef strTableName As String</param>
        /// <param name="strFieldName">byRef strFieldName As String</param>
        /// <param name="colFieldValues">
		/// Dim colFieldValues As VBA.Collection</param>
        [DispId(1610809348)]
		public bool GetFieldValues([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strTableName, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strFieldName, [In] [Out] [MarshalAs(UnmanagedType.Interface)] ref VBA.Collection colFieldValues)
        {
			using (var scope = DmsRecorder.RecordScope(Reasons.DbTableRelatedQueries, OpCodes.LegacyDbTablesModule.GetFieldValues,
                "{0} | {1} | {2}", strTableName, strFieldName, colFieldValues != null ? colFieldValues.ToString() : "<null>"))
			{
				try
				{
					if (colFieldValues == null) { colFieldValues = CreateVbaCollection(); }

                    // This call goes to the datastore service rather than the native server, and
                    // its results are copied into the caller's collection.
                    bool boRetVal = DatastoreManagementService.GetFieldValues(strTableName, strFieldName, out var resultingData);

                    // When the service fails or returns no data, the collection is left exactly as
                    // the caller passed it, and boRetVal is still returned as it is.
                    if (boRetVal && resultingData != null)
                    {
                        scope.RecordInformation("Count = {0}", resultingData.Count);

                        // New values are added after any items the collection already holds; it is
                        // never cleared first.
                        foreach (var entry in resultingData)
                        {
							// Each entry goes in Add's first argument, the item. The other three
							// are Type.Missing, so no key or position is given, every value is
							// appended at the end, and duplicate values are kept.
							object Key   = entry;
							object Index = Type.Missing;
							object Before= Type.Missing;
							object After = Type.Missing;

							colFieldValues.Add(ref Key, ref Index, ref Before, ref After);
                        }
                    }
					else
					{
						scope.RecordInformation("NO resulting data or NO success!");
					}

					scope.SetScopeReturnValue(boRetVal);
					return boRetVal;
				}
				catch (Exception e)
				{
					DmsRecorder.RecordError(OpCodes.LegacyDbTablesModule.GetFieldValues, e);
					throw;
				}
			}
        }

        /// <summary>
        /// Die Funktion xAddEntriesToDDC fügt neue Einträge in einer Datenbank-Tabelle ein.
        /// </summary>
        /// <param name="strDDC">ByRef strDDC As String</param>
        /// <param name="strEntriesFile">ByRef strEntriesFile As String</param>
        [DispId(1610809351)]
		public bool AddEntriesToDDC([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strDDC, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strEntriesFile)
        {
			// Both strings are passed by reference, so anything the native server writes into them
			// is returned to the caller.
			using (var scope = DmsRecorder.RecordScope(Reasons.DbTableRelatedQueries, OpCodes.LegacyDbTablesModule.AddEntriesToDDC, "{0} | {1}", strDDC, strEntriesFile))
			{
				try
				{
					bool retVal = ComServerInstance.AddEntriesToDDC(ref strDDC, ref strEntriesFile);
					
					scope.SetScopeReturnValue(retVal);
					return retVal;
				}
				catch (Exception e)
				{
					DmsRecorder.RecordError(OpCodes.LegacyDbTablesModule.AddEntriesToDDC, e);
					throw;
				}
			}
        }

        /// <summary>
        /// Die Funktion xReorgDokuNr initialisiert das Doknummernfeld der Dokubase neu anhand der aktuellen Ablagestrukturverbindungen
        /// </summary>
        [DispId(1610809352)]
        public bool ReorgDokuNr()
        {
			// A null argument list means the trace records the call without any parameters.
			using (var scope = DmsRecorder.RecordScope(Reasons.DbTableRelatedQueries, OpCodes.LegacyDbTablesModule.ReorgDokuNr, null))
			{
				try
				{
					bool retVal = ComServerInstance.ReorgDokuNr();

					scope.SetScopeReturnValue(retVal);
					return retVal;
				}
				catch (Exception e)
				{
					DmsRecorder.RecordError(OpCodes.LegacyDbTablesModule.ReorgDokuNr, e);
					throw;
				}
			}
        }

        /// <summary>
        /// Die Prozedur xUpdateEntryToDDC update einen Datensatz in einer Tabelle.
        /// </summary>
        /// <param name="strDDC">ByRef strDDC As String</param>
        /// <param name="strUpdateFile">ByRef strUpdateFile As String</param>
        [DispId(1610809356)]
		public bool UpdateEntryToDDC([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strDDC, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string strUpdateFile)
        {
			// Follows the same forward-and-trace pattern as AddEntriesToDDC; the native server
			// returns the success flag.
			using (var scope = DmsRecorder.RecordScope(Reasons.DbTableRelatedQueries, OpCodes.LegacyDbTablesModule.UpdateEntryToDDC,
                "{0} | {1}", strDDC, strUpdateFile))
			{
				try
				{
					bool retVal = ComServerInstance.UpdateEntryToDDC(ref strDDC, ref strUpdateFile);

					scope.SetScopeReturnValue(retVal);
					return retVal;
				}
				catch (Exception e)
				{
					DmsRecorder.RecordError(OpCodes.LegacyDbTablesModule.UpdateEntryToDDC, e);
					throw;
				}
			}
        }

        /// <summary>
        /// Die Prozedur xUpdateN_ARP_ORDNER führt die Tabelle an die 2.0 Version an.
        /// </summary>
        [DispId(1610809357)]
        public bool UpdateN_ARP_ORDNER()
        {
			using (var scope = DmsRecorder.RecordScope(Reasons.DbTableRelatedQueries, OpCodes.LegacyDbTablesModule.UpdateN_ARP_ORDNER, null))
			{
				try
				{
					// Takes no arguments; all the work happens in the native server, and this
					// wrapper only traces the call and relays the result.
					bool retVal = ComServerInstance.UpdateN_ARP_ORDNER();
					
					scope.SetScopeReturnValue(retVal);
					return retVal;
				}
				catch (Exception e)
				{
					DmsRecorder.RecordError(OpCodes.LegacyDbTablesModule.UpdateN_ARP_ORDNER, e);
					throw;
				}
			}
        }

        /// <summary>
        /// Die Funktion xGetDarchiveNumbers liefert die Liste alle Nummern für das angegebene Archiv, welche lngCountNr oft vergeben werden können.
        /// </summary>
        /// <param name="strArchiveName">ByRef strArchiveName As String</param>
        /// <param name="lngCountNr">ByRef lngCountNr As Long</param>
        /// <param name="strNrList">ByRef strNrList As String -- &lt;ON RETURN = String containing all numbers seperated by a semicolon&gt;</param>
        [DispId(1610809362)]
        public bool GetArchiveNumbers([In] [MarshalAs(UnmanagedType.BStr)] string /*ByRef*/ strArchiveName, [In] [Out] /*ByRef*/ ref int   /*Long  */ lngCountNr, [In] [Out] /*ByRef*/ [MarshalAs(UnmanagedType.BStr)] ref string /*String*/ strNrList)
        {
			using (var scope = DmsRecorder.RecordScope(Reasons.DbTableRelatedQueries, OpCodes.LegacyDbTablesModule.GetArchiveNumbers, strArchiveName))
			{
				try
				{
                    // On input, lngCountNr is the count sent to the service. On success it is
                    // overwritten with the number of usable numbers actually returned.
                    bool retVal = DatastoreManagementService.GetArchiveNumbers(strArchiveName, lngCountNr, out var resultingList);

                    // When the service fails or returns a null list, strNrList and lngCountNr keep
                    // the values the caller passed in.
                    if (retVal && resultingList != null)
                    {
                        StringBuilder nrListBuilder  = new StringBuilder();
                        int           countTrueVals  = 0;

                        // Null and empty entries are skipped and not counted. For example, a
                        // returned list of "12", "", null and "15" gives strNrList "12;15" and
                        // lngCountNr 2, while an empty list gives "" and 0.
                        foreach (string archiveNumber in resultingList)
                        {
                            if (!string.IsNullOrEmpty(archiveNumber))
                            {
                                // A separator is added only before the second and later numbers,
                                // so the result never starts or ends with a semicolon.
                                if (nrListBuilder.Length > 0) nrListBuilder.Append(";");
                                nrListBuilder.Append(archiveNumber);
                                countTrueVals++;
                            }
                        }
                        strNrList = nrListBuilder.ToString();
                        lngCountNr = countTrueVals;

                        scope.RecordInformation(strNrList);
						// The count is formatted with the current culture for the trace only; the
						// value returned to the caller is the integer itself.
						scope.RecordInformation(lngCountNr.ToString(System.Globalization.CultureInfo.CurrentCulture));
					}
					else
					{
						scope.RecordInformation("resultingList is <null>!");
					}
					
					// The service's flag is returned unchanged, including the case where it
					// succeeded but returned a null list.
					scope.SetScopeReturnValue(retVal);
					return retVal;
				}
				catch (Exception e)
				{
					DmsRecorder.RecordError(OpCodes.LegacyDbTablesModule.GetArchiveNumbers, e);
					throw;
				}
			}
        }
	}
}
