/*
 * Resolves a document type description to its id, and an id to its mapped subject id, both through
 * a lazily fetched IPeaSubjectMappingManager. Each lookup first checks the database version and
 * runs UpdateDatabase when it is not current. Out-of-range input returns before any database call:
 * a blank description yields -1 and a negative id yields null. Feeding the first result into the
 * second therefore gives null for a blank description.
 */
using Torderel.PeldeRel.DocTrayPlugIn.Public;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using PeldeRel.Pea.DtConfigComponent;
using PeldeRel.Pea.Client.Base.InternalInterface.Business;

namespace PeldeRel.Pea.Client.DmsClassic.Business
{
	[Service(typeof(IAutomationSubjectAssignmentManager))]
	public class AutomationSubjectAssignmentManager : IAutomationSubjectAssignmentManager
	{
		[InjectionConstructor]
		public AutomationSubjectAssignmentManager([ServiceDependency] WorkItem workItem)
		{
			this.workItem = workItem;
		}

		/// <summary>
		/// Fetched from the work item's services on first use and then cached; a null result is
		/// fetched again on the next access.
		/// </summary>
		private ICheckVersionManager CheckVersionManager
		{
			get
			{
				return this.checkVersionManager ?? (this.checkVersionManager = this.workItem.Services.Get<ICheckVersionManager>());
			}
		}

		private IPeaSubjectMappingManager PeaSubjectMappingManager
		{
			get
			{
				return this.peaSubjectMappingManager ?? (this.peaSubjectMappingManager = this.workItem.Services.Get<IPeaSubjectMappingManager>());
			}
		}

		public int GetPeaDocumentTypeIdByName(string documentTypeDescription)
		{
			if (string.IsNullOrWhiteSpace(documentTypeDescription))
			{
				return -1;
			}
			if (!this.CheckVersionManager.IsDbVersionOk())
			{
				this.CheckVersionManager.UpdateDatabase();
			}
			return this.PeaSubjectMappingManager.GetDocumentTypeId(documentTypeDescription);
		}

		/// <summary>
		/// Returns null for any negative id, including the -1 that GetPeaDocumentTypeIdByName
		/// returns for a blank description.
		/// </summary>
		public string GetPeaAssignmentKniggeId(int peaDocTypId)
		{
			if (peaDocTypId < 0)
			{
				return null;
			}
			if (!this.CheckVersionManager.IsDbVersionOk())
			{
				this.CheckVersionManager.UpdateDatabase();
			}
			return this.PeaSubjectMappingManager.GetMappedSubjectId(peaDocTypId);
		}

		private ICheckVersionManager checkVersionManager;

		private IPeaSubjectMappingManager peaSubjectMappingManager;

		private readonly WorkItem workItem;
	}
}
