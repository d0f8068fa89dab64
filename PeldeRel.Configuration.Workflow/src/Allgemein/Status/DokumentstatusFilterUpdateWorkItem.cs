/*
 * Shows which filters still name a deleted (or deactivated) document status: it receives the old
 * and new status and the process flags from its parent's named dependencies, reads the filters
 * through IDmsDataManger and places all of them in its state for the view.
 */
using System.Collections;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using PeldeRel.Configuration.Interface.Business;
using PeldeRel.Configuration.Interface.Services;

namespace PeldeRel.Configuration.Workflow.Allgemein.Status
{
	[WorkItem("PeldeRel.Configuration.Workflow.DokumentstatusFilterUpdateWorkItem")]
	public sealed class DokumentstatusFilterUpdateWorkItem : UIWorkItem
	{
		private readonly IStatus oldStatus;

		private readonly IStatus newStatus;

		private readonly IDmsDataManger dmsDataManger;

		public DokumentstatusFilterUpdateWorkItem([Dependency(Name="DependencyResolutionLocatorKey.DokumentstatusFilterUpdateOldStatus", NotPresentBehavior=NotPresentBehavior.ReturnNull)] IStatus oldStatus, [Dependency(Name="DependencyResolutionLocatorKey.DokumentstatusFilterUpdateNewStatus", NotPresentBehavior=NotPresentBehavior.ReturnNull)] IStatus newStatus, [ServiceDependency] IDmsDataManger dmsDataManger)
		{
			this.oldStatus = oldStatus;
			this.newStatus = newStatus;
			this.dmsDataManger = dmsDataManger;
		}

		protected override void OnRunStarted()
		{
			base.OnRunStarted();
			base.State["PeldeRel.Configuration.DokumentstatusFilterUpdateOldStatus"] = oldStatus;
			base.State["PeldeRel.Configuration.DokumentstatusFilterUpdateNewStatus"] = newStatus;
			base.State["PeldeRel.Configuration.DokumentstatusFilterUpdateFilters"] = (IEnumerable)dmsDataManger.GetFilterWhereStatusChange("Document.DokuStatus", oldStatus.StatusBez);
		}

		public void Close()
		{
			base.Terminate();
		}
	}
}
