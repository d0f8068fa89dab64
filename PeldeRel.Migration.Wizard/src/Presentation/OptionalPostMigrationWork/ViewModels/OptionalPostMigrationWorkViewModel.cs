/*
 * Turns the configured follow-up tasks into bindable entries, then hides those for which the
 * post-migration report shows nothing to do. SetOptionalPostMigrationWorkContent rebuilds the list
 * with every entry visible. SetPostMigrationReport then walks that list and sets each entry's
 * Visible flag from the report, chosen by the entry's key. The order matters: a report set before
 * the content finds an empty list, and new content makes every entry visible again until the
 * report is set once more.
 */
using System.Collections.Generic;
using System.ComponentModel;

using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.ServiceContracts.BusinessObjects.DmsClassicQueries;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Presentation.Common;
using Torderel.Framework.Diagnostics;


namespace PeldeRel.Migration.Wizard.Presentation.OptionalPostMigrationWork.ViewModels
{
	public class OptionalPostMigrationWorkViewModel
	{
		private BindingList<UiOptionalPostMigrationWork> _optionalPostMigrationWorks;

		public PostMigrationReport PostMigrationReport { get; private set; }

		public OptionalPostMigrationWorkContent OptionalPostMigrationWorkContent { get; private set; }

		public BindingList<UiOptionalPostMigrationWork> OptionalPostMigrationWorks
		{
			// The list is created on first access, so the view can bind to it before any content
			// arrives, and the same instance stays bound across rebuilds.
			get { return _optionalPostMigrationWorks ?? (_optionalPostMigrationWorks = new BindingList<UiOptionalPostMigrationWork>()); }
		}

		public void SetOptionalPostMigrationWorkContent(OptionalPostMigrationWorkContent optionalPostMigrationWorkContent)
		{
			Guard.ArgumentNotNull(optionalPostMigrationWorkContent, "optionalPostMigrationWorkContent");
			OptionalPostMigrationWorkContent = optionalPostMigrationWorkContent;

			UpdateOptionalPostMigrationWorks(optionalPostMigrationWorkContent.OptionalPostMigrationWorks);
		}

		public void SetPostMigrationReport(PostMigrationReport postMigrationReport)
		{
			Guard.ArgumentNotNull(postMigrationReport, "postMigrationReport");
			PostMigrationReport = postMigrationReport;
			UpdateItems();
		}

		private void UpdateOptionalPostMigrationWorks(IList<OptionalPostMigrationWorkContentItem> optionalPostMigrationWorkContentItems)
		{
			// Clearing first means repeated calls replace the entries rather than adding to them.
			OptionalPostMigrationWorks.Clear();
			foreach (OptionalPostMigrationWorkContentItem optionalPostMigrationWorkContentItem in optionalPostMigrationWorkContentItems)
			{
				var uiPostMigrationWorkContentItem = CreateUiPostMigrationWorkContentItem(optionalPostMigrationWorkContentItem);
				OptionalPostMigrationWorks.Add(uiPostMigrationWorkContentItem);
			}
		}

		private UiOptionalPostMigrationWork CreateUiPostMigrationWorkContentItem(OptionalPostMigrationWorkContentItem optionalPostMigrationWorkContentItem)
		{
			// Every entry starts visible; only a later report can hide it.
			return new UiOptionalPostMigrationWork
			       {
				       Key = optionalPostMigrationWorkContentItem.Key,
				       Caption = optionalPostMigrationWorkContentItem.Caption,
				       DescriptionText = optionalPostMigrationWorkContentItem.DescriptionText,
				       InstructionText = optionalPostMigrationWorkContentItem.InstructionText,
				       ButtonText = optionalPostMigrationWorkContentItem.ButtonText,
				       Visible = true
			       };
		}

		private void UpdateItems()
		{
			foreach (UiOptionalPostMigrationWork optionalPostMigrationWorkContentItem in OptionalPostMigrationWorks)
			{
				HideUiItemsIfThereAreNoDocuments(optionalPostMigrationWorkContentItem);
			}
		}

		private void HideUiItemsIfThereAreNoDocuments(UiOptionalPostMigrationWork uiOptionalPostMigrationWorkContentItem)
		{
			var visible = false;
			// Each known key maps to one report field. List-backed tasks are shown when their list
			// has entries, and the remaining three follow a boolean flag. For example, an
			// OpenBemerkung entry becomes hidden when DocumentsWithBemerkungMoreThanMaxLenChars is
			// null or empty. Unknown keys stay visible.
			switch (uiOptionalPostMigrationWorkContentItem.Key)
			{
				case "OpenDmsClassicQuery":
					visible = !IsOptionalWorkListEmpty(PostMigrationReport.DmsClassicQueries);
					break;
				case "OpenBemerkung":
					visible = !IsOptionalWorkListEmpty(PostMigrationReport.DocumentsWithBemerkungMoreThanMaxLenChars);
					break;
				case "OpenAdhesiveNotes":
					visible = !IsOptionalWorkListEmpty(PostMigrationReport.DocumentsWithNotesMoreThanMaxLenChars);
					break;
				case "OpenFristDocumentsDms":
					visible = !IsOptionalWorkListEmpty(PostMigrationReport.FristDocumentsDms);
					break;
				case "MigrateMails":
					visible = PostMigrationReport.IsEmaMailsArchived;
					break;
				case "EmaUserStillLoggedIn":
					visible = PostMigrationReport.IsEmaInstalled;
					break;
				case "DocumentsProtectedWithSecurityAreas":
					visible = PostMigrationReport.SecurityAreasForBoExists;
					break;
				default:
					visible = true;
					break;
			}
			SetVisibleStateOfUiItem(uiOptionalPostMigrationWorkContentItem, visible);
		}

		/// <summary>
		/// A null collection counts as empty, so a report field that was never filled hides its
		/// task.
		/// </summary>
		private static bool IsOptionalWorkListEmpty<T>(ICollection<T> optionalMigrationWork) where T : OptionalMigrationWorkType
		{
			return (optionalMigrationWork == null || optionalMigrationWork.Count == 0);
		}

		private void SetVisibleStateOfUiItem(UiOptionalPostMigrationWork uiOptionalPostMigrationWorkContentItem, bool isVisible)
		{
			uiOptionalPostMigrationWorkContentItem.Visible = isVisible;
			// Visible is a plain property that raises no change event, so the entry is reset by
			// its index to make bound controls redraw it with the new state.
			int itemIndex = OptionalPostMigrationWorks.IndexOf(uiOptionalPostMigrationWorkContentItem);
			OptionalPostMigrationWorks.ResetItem(itemIndex);
		}
	}
}
