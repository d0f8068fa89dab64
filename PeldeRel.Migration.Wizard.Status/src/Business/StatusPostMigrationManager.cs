/*
 * Lists the post-migration follow-up categories that contain documents, each with a localized
 * explanation and its document count. GetPostMigrationStatistic fetches the report from the
 * post-migration work item and stores it in a field, which the count lookup then reads, so the
 * report must be fetched before any statistic is built. The category texts are loaded from the
 * resource assembly on first use and cached for the lifetime of the instance.
 */
using System;
using System.Collections.Generic;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using PeldeRel.Migration.Service.Interface;
using PeldeRel.Migration.Wizard.Status.Interface.Business;
using PeldeRel.Migration.Wizard.Status.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Status.Business
{
	[Service(typeof(IStatusPostMigrationManager))]
	public class StatusPostMigrationManager : IStatusPostMigrationManager
	{
		private readonly WorkItem _workItem;

		private IResourceDataManager _resourceManager;
		private IResourceDataManager ResourceManager
		{
			get { return _resourceManager ?? (_resourceManager = _workItem.Services.Get<IResourceDataManager>(true)); }
		}

		private IPostMigrationWorkItem _postMigrationWorkItem;
		private IPostMigrationWorkItem PostMigrationWorkItem
		{
			get { return _postMigrationWorkItem ?? (_postMigrationWorkItem = _workItem.Services.Get<IPostMigrationWorkItem>(true)); }
		}

		private Migration.ServiceContracts.BusinessObjects.RemotePostMigrationReport _remotePostMigrationReport;
		private Dictionary<PostMigrationCategory, string> _mappingPostMigrationCategoryToExplanation;
		private readonly List<PostMigrationStatistic> postMigrationStatistics = new List<PostMigrationStatistic>();
		private Dictionary<PostMigrationCategory, string> MappingPostMigrationCategoryToExplanation
		{
			get { return _mappingPostMigrationCategoryToExplanation ?? (_mappingPostMigrationCategoryToExplanation = CreateMappingPostMigrationCategoryToExplanationText()); }
		}

		[InjectionConstructor]
		public StatusPostMigrationManager([ServiceDependency] WorkItem workItem)
		{
			_workItem = workItem;
		}


		public List<PostMigrationStatistic> GetPostMigrationStatistic()
		{
			// This has to come first, because GetCountOfDocumentsInPostMigrationCategory reads the
			// stored report instead of taking it as an argument.
			_remotePostMigrationReport = PostMigrationWorkItem.GetPostMigrationReport();
			postMigrationStatistics.Clear();

			// These four calls fix the order of the result. DocumentAclEntries is not requested
			// here and has no text in the mapping.
			CreatePostMigrationStatistic(PostMigrationCategory.DocumentsWithShortenNotes);
			CreatePostMigrationStatistic(PostMigrationCategory.DocumentsWithShortenBemerkung);
			CreatePostMigrationStatistic(PostMigrationCategory.FristDocumentsDms);
			CreatePostMigrationStatistic(PostMigrationCategory.DmsClassicQueryCollection);

			return new List<PostMigrationStatistic>(postMigrationStatistics);
		}

		private void CreatePostMigrationStatistic(PostMigrationCategory category)
		{
			// The initializer looks up the text before counting, so a category missing from the
			// mapping throws KeyNotFoundException before the switch below is reached.
			var statistic = new PostMigrationStatistic
			{
				Category = category,
				DisplayName = MappingPostMigrationCategoryToExplanation[category],
				CountOfDocuments = GetCountOfDocumentsInPostMigrationCategory(category)
			};

			// Categories without documents are left out, and when the report is null that means
			// all of them.
			if (statistic.CountOfDocuments > 0)
			{
				postMigrationStatistics.Add(statistic);
			}
		}

		private int GetCountOfDocumentsInPostMigrationCategory(PostMigrationCategory category)
		{
			switch (category)
			{
				case PostMigrationCategory.DocumentAclEntries:
					// Each case counts one collection of the report, and a null report or null
					// collection counts as 0.
					return _remotePostMigrationReport?.DocumentAclEntries?.Count ?? 0;

				case PostMigrationCategory.DocumentsWithShortenNotes:
					return _remotePostMigrationReport?.DocumentsWithShortenNotes?.Count ?? 0;

				case PostMigrationCategory.DocumentsWithShortenBemerkung:
					return _remotePostMigrationReport?.DocumentsWithShortenBemerkung?.Count ?? 0;

				case PostMigrationCategory.FristDocumentsDms:
					return _remotePostMigrationReport?.FristDocumentsDms?.Count ?? 0;

				case PostMigrationCategory.DmsClassicQueryCollection:
					return _remotePostMigrationReport?.DmsClassicQueryCollection?.Count ?? 0;

				default:
					// Any category without a case here is rejected.
					throw new NotSupportedException("PostMigrationCategory wird nicht unterstützt");
			}
		}


		private Dictionary<PostMigrationCategory, string> CreateMappingPostMigrationCategoryToExplanationText()
		{
			// All texts are read from this resource assembly by key. The dictionary needs an entry
			// for every category passed to CreatePostMigrationStatistic.
			const string ResourceAssemblyName = "PeldeRel.Migration.Wizard.Status.Resources";

			return new Dictionary<PostMigrationCategory, string>
			{
				{PostMigrationCategory.DocumentsWithShortenNotes, ResourceManager.Get<string>("PostMigrationCategoryTextDocumentsWithShortenNotes", ResourceAssemblyName)},
				{PostMigrationCategory.DocumentsWithShortenBemerkung, ResourceManager.Get<string>("PostMigrationCategoryTextDocumentsWithShortenBemerkung", ResourceAssemblyName)},
				{PostMigrationCategory.FristDocumentsDms, ResourceManager.Get<string>("PostMigrationCategoryTextFristDocumentsDms", ResourceAssemblyName)},
				{PostMigrationCategory.DmsClassicQueryCollection, ResourceManager.Get<string>("PostMigrationCategoryTextDmsClassicQueryCollection", ResourceAssemblyName)}
			};
		}
	}
}
