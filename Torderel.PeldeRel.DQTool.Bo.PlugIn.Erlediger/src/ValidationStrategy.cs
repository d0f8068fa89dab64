/*
 * Runs the completer checks against the archive table I_KAMMER and holds the one plug-in status
 * the host reads back. Data access, manager, data provider and host services are each created from
 * the work item on first use and then cached. The manager receives the same PlugInStatus object,
 * so its results and the errors recorded here end up in one status. Initialize registers the table
 * only if it exists. Execute runs three checks in a fixed order and then has the issue holder
 * group the issues under the plug-in id. Every public step runs inside a recorder scope.
 */
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger.Business;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger.DataAccess;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger.OpCodes;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger.Properties;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.WorkItemModel;
using System;
using System.Collections.Generic;
using System.Data;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Erlediger
{
	public class ValidationStrategy
	{
		#region Fields
		/// <summary>
		/// Created once and shared with ErledigerManager. GetStatus and Execute both return this
		/// same instance.
		/// </summary>
		private DQToolPlugInStatus _plugInstatus;
		private ErledigerDataAccess _dataAccess;
		private IDQToolSystemManager _systemManager;
		private ErledigerManager _erledigerManager;
		private ErledigerDataProvider _erledigerDataProvider;
		private IDQToolIssueDocumentHolderService _issueDocumentHolderService;
		#endregion
		#region Properties
		private IList<DQToolCustomField> _customFields;
		public IList<DQToolCustomField> CustomGridFields
		{
			// Built on the first read, after which the same list instance is returned.
			get { return _customFields ?? (_customFields = CreateCustomGridFields()); }
		}
		private ErledigerDataProvider DataProvider
		{
			// The provider gets the same cached DataAccess instance the rest of the strategy would
			// use.
			get { return _erledigerDataProvider ?? (_erledigerDataProvider = new ErledigerDataProvider(DataAccess, WorkItem)); }
		}

		internal Func<string, string, IDictionary<string, string>, DataSet> DmsDataProvider
		{
			// Reading this creates the data provider if needed and returns its method as a
			// delegate.
			get { return DataProvider.ProvideDmsData; }
		}

		public Action<DQToolDocumentResult, IDictionary<string, string>> ProposedDataProvider()
		{
			return DataProvider.ProvideProposedData;
		}

		private WorkItem WorkItem { get; }

		private DQToolPlugInStatus PlugInStatus
		{
			// Created with the plug-in id from resources and the fixed value 250000. It is never
			// replaced afterwards.
			get { return _plugInstatus ?? (_plugInstatus = new DQToolPlugInStatus(Resources.PlugInId, 250000)); }
		}

		private ErledigerDataAccess DataAccess
		{
			get { return _dataAccess ?? (_dataAccess = new ErledigerDataAccess(WorkItem)); }
		}

		private ErledigerManager ErledigerManager
		{
			// Passing PlugInStatus here means the manager writes into the status that Execute
			// returns.
			get { return _erledigerManager ?? (_erledigerManager = new ErledigerManager(WorkItem, PlugInStatus)); }
		}

		private IDQToolSystemManager SystemManager
		{
			// Resolved from the work item's service container on first use. A null WorkItem makes
			// this throw.
			get { return _systemManager ?? (_systemManager = WorkItem.Services.Get<IDQToolSystemManager>()); }
		}

		private IDQToolIssueDocumentHolderService IssueDocumentHolder
		{
			get { return _issueDocumentHolderService ?? (_issueDocumentHolderService = WorkItem.Services.Get<IDQToolIssueDocumentHolderService>()); }
		}
		#endregion
		#region Construktor
		public ValidationStrategy(WorkItem workItem)
		{
			WorkItem = workItem;
		}
		#endregion
		#region Methods
		public void Initialize()
		{
			InitPlugInStatus();
		}

		public DQToolPlugInStatus Execute()
		{
			using (DmsRecorder.RecordScope(Reasons.LogicProcess, ValidationStrategyModule.Execute, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
			{
				try
				{
					// The checks run on I_KAMMER whether or not Initialize found the table,
					// because Execute does not consult ArchiveSetup.
					ErledigerManager.ExecuteErledigerSzenarioOne("I_KAMMER");
					ErledigerManager.ExecuteErledigerSzenarioFour("I_KAMMER");
					ErledigerManager.ExecuteErledigerNotInXsUsrSchema("I_KAMMER");
					// Runs after all three checks, so the groups cover issues from every check. A
					// PlugInId that is not an integer throws here and is wrapped by the general
					// catch below.
					IssueDocumentHolder.CreateIssueGroups(Int32.Parse(Resources.PlugInId));
				}
				catch (DQPlugInException communicationException)
				{
					// Plug-in exceptions are recorded in the status, marked as errors and rethrown
					// unchanged, keeping their stack trace.
					PlugInStatus.PlugInExceptions.Add(communicationException);
					PlugInStatus.HasErrors = true;
					DmsRecorder.RecordError(ValidationStrategyModule.Execute, communicationException.Message);
					throw;
				}
				catch (Exception ex)
				{
					// Any other exception is kept in PlugInExceptions. The host receives a new
					// DQPlugInException carrying only the message.
					PlugInStatus.PlugInExceptions.Add(ex);
					PlugInStatus.HasErrors = true;
					DmsRecorder.RecordError(ValidationStrategyModule.Execute, ex.Message);
					throw new DQPlugInException(ex.Message);
				}

				// Reached only on success. After a failure GetStatus still returns this status
				// with HasErrors set.
				return PlugInStatus;
			}
		}

		public DQToolPlugInStatus GetStatus()
		{
			using (var scope = DmsRecorder.RecordScope(Reasons.LogicProcess, ValidationStrategyModule.GetStatus, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
			{
				scope.SetScopeReturnValue(PlugInStatus);
				return PlugInStatus;
			}
		}

		/// <summary>
		/// Defines the review grid columns as pairs of header text and data column, 17 in all.
		/// DOKU_NR is typed Int32, and ERSTELL_DATUM and USER_MODIFYDATE are typed DateTime.
		/// USER_MODIFYDATE uses the overload without an archive type.
		/// </summary>
		private IList<DQToolCustomField> CreateCustomGridFields()
		{
			using (DmsRecorder.RecordScope(Reasons.LogicProcess, ValidationStrategyModule.CreateCustomGridFields, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
			{
				return new List<DQToolCustomField>()
				{
					DQToolCustomField.CreateNewDQToolCustomField("Dokument-Nr.", "DOKU_NR", DQToolArchiveType.Document, typeof(Int32)),
					DQToolCustomField.CreateNewDQToolCustomField("Betreff", "BETREFF", DQToolArchiveType.Document),
					DQToolCustomField.CreateNewDQToolCustomField("Bereich", "ARP_BEREICH_BEZ", DQToolArchiveType.Document),
					DQToolCustomField.CreateNewDQToolCustomField("Ordner", "ARP_ORDNER_BEZ", DQToolArchiveType.Document),
					DQToolCustomField.CreateNewDQToolCustomField("Register", "ARP_REGISTER_BEZ", DQToolArchiveType.Document),
					DQToolCustomField.CreateNewDQToolCustomField("Kennnummer", "PERSON_Kennummer", DQToolArchiveType.Document),
					DQToolCustomField.CreateNewDQToolCustomField("Kurzname", "PERSON_Kurzname", DQToolArchiveType.Document),
					DQToolCustomField.CreateNewDQToolCustomField("Erlediger", "ERLEDIGUNG_BEZ", DQToolArchiveType.Document),
					DQToolCustomField.CreateNewDQToolCustomField("Status", "DOKU_STATUS", DQToolArchiveType.Document),
					DQToolCustomField.CreateNewDQToolCustomField("Ersteller", "ERSTELLER_BEZ", DQToolArchiveType.Document),
					DQToolCustomField.CreateNewDQToolCustomField("Erstelldatum", "ERSTELL_DATUM", DQToolArchiveType.Document, typeof(DateTime)),
					DQToolCustomField.CreateNewDQToolCustomField("Aktenzeichen", "AKTENZEICHEN", DQToolArchiveType.Document),
					DQToolCustomField.CreateNewDQToolCustomField("LG-ID", "LEHRGANG_ID", DQToolArchiveType.Document),
					DQToolCustomField.CreateNewDQToolCustomField("LG-Kurzname", "LEHRGANG_KURZNAME", DQToolArchiveType.Document),
					DQToolCustomField.CreateNewDQToolCustomField("Ereignis", "EREIGNIS_KÜRZEL", DQToolArchiveType.Document),
					DQToolCustomField.CreateNewDQToolCustomField("Änderungsdatum", "USER_MODIFYDATE", typeof(DateTime)),
					DQToolCustomField.CreateNewDQToolCustomField("Mandant", "MANDANT_BEZ", DQToolArchiveType.Document),

				};
			}
		}

		private void InitPlugInStatus()
		{
			using (DmsRecorder.RecordScope(Reasons.LogicProcess, ValidationStrategyModule.InitPlugInStatus, "", "Torderel.PeldeRel.DQTool.PlugIn", this))
			{
				// If the table is missing, ArchiveSetup stays empty. Each call adds an entry, so
				// calling Initialize twice lists the table twice.
				if (SystemManager.ExistsTable("I_KAMMER"))
				{
					PlugInStatus.ArchiveSetup.Add(new DQToolArchivSetup("I_KAMMER"));
				}
			}
		}
	}
	#endregion
}
