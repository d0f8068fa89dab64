/*
 * Reports a document status deletion that could not move every document: it receives the old and
 * new status, the counts and the failure list from its parent's named dependencies and places them
 * in its state for the failure view.
 */
using System.Collections.Generic;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.WorkItemModel;
using PeldeRel.Configuration.Interface.Business;

namespace PeldeRel.Configuration.Workflow.Allgemein.Status
{
	[WorkItem("PeldeRel.Configuration.Workflow.DokumentstatusChangesFailWorkItem")]
	public sealed class DokumentstatusChangesFailWorkItem : UIWorkItem
	{
		public DokumentstatusChangesFailWorkItem([Dependency(Name="DependencyResolutionLocatorKey.DokumentstatusChangesFailOldStatus", NotPresentBehavior=NotPresentBehavior.ReturnNull)] IStatus oldStatus, [Dependency(Name="DependencyResolutionLocatorKey.DokumentstatusChangesFailNewStatus", NotPresentBehavior=NotPresentBehavior.ReturnNull)] IStatus newStatus, [Dependency(Name="DependencyResolutionLocatorKey.DokumentstatusChangesFailCountOfFailedDocuments", NotPresentBehavior=NotPresentBehavior.ReturnNull)] string countOfFailedDocuments, [Dependency(Name="DependencyResolutionLocatorKey.DokumentstatusChangesFailCountOfDocumentsKey", NotPresentBehavior=NotPresentBehavior.ReturnNull)] string countOfDocuments, [Dependency(Name="DependencyResolutionLocatorKey.DokumentstatusChangesFailErrorList", NotPresentBehavior=NotPresentBehavior.ReturnNull)] List<IReturnFailChanges> errorList)
		{
			OldStatus = oldStatus;
			NewStatus = newStatus;
			CountOfFailedDocuments = countOfFailedDocuments;
			CountOfDocuments = countOfDocuments;
			ErrorList = errorList;
		}

		public IStatus OldStatus { get; }

		public IStatus NewStatus { get; }

		public string CountOfFailedDocuments { get; }

		public string CountOfDocuments { get; }

		public List<IReturnFailChanges> ErrorList { get; }

		public void Close()
		{
			base.Terminate();
		}
	}
}
