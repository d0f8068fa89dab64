/*
 * Turns the content items of optional follow-up tasks into a bindable list, then hides the entries
 * that the post-migration report shows are not needed. SetOptionalPostMigrationWorkContent
 * rebuilds the list with every entry visible. SetPostMigrationReport then walks the current
 * entries and sets each one's visibility by its key. The report must therefore be applied after
 * the content, because applying content afterwards makes every entry visible again. Each
 * visibility change resets that list position so bound controls redraw it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using Torderel.Framework.Diagnostics;

namespace PeldeRel.Migration.Wizard.Export.Presentation.OptionalPostMigrationWork.ViewModels
{
    public class OptionalPostMigrationWorkViewModel
    {
        private BindingList<UiOptionalPostMigrationWork> _optionalPostMigrationWorks;

        public PostMigrationReport PostMigrationReport { get; private set; }

        public OptionalPostMigrationWorkContent OptionalPostMigrationWorkContent { get; private set; }

        /// <summary>
        /// The list is created on first access and never replaced, so a control bound to it keeps
        /// receiving changes made through Clear, Add and ResetItem.
        /// </summary>
        public BindingList<UiOptionalPostMigrationWork> OptionalPostMigrationWorks =>
            _optionalPostMigrationWorks ??
            (_optionalPostMigrationWorks = new BindingList<UiOptionalPostMigrationWork>());

        public void SetOptionalPostMigrationWorkContent(OptionalPostMigrationWorkContent optionalPostMigrationWorkContent)
        {
            Guard.ArgumentNotNull(optionalPostMigrationWorkContent, nameof(optionalPostMigrationWorkContent));
            OptionalPostMigrationWorkContent = optionalPostMigrationWorkContent;
            UpdateOptionalPostMigrationWorks(optionalPostMigrationWorkContent.OptionalPostMigrationWorks);
        }

        public void SetPostMigrationReport(PostMigrationReport postMigrationReport)
        {
            Guard.ArgumentNotNull(postMigrationReport, nameof(postMigrationReport));
            PostMigrationReport = postMigrationReport;
            UpdateItems();
        }

        private void UpdateOptionalPostMigrationWorks(IList<OptionalPostMigrationWorkContentItem> optionalPostMigrationWorkContentItems)
        {
            // Clearing first means calling this twice with the same items leaves one copy of each,
            // not duplicates.
            OptionalPostMigrationWorks.Clear();
            foreach (OptionalPostMigrationWorkContentItem item in optionalPostMigrationWorkContentItems)
            {
                UiOptionalPostMigrationWork uiWork = CreateUiPostMigrationWorkContentItem(item);
                OptionalPostMigrationWorks.Add(uiWork);
            }
        }

        private UiOptionalPostMigrationWork CreateUiPostMigrationWorkContentItem(OptionalPostMigrationWorkContentItem optionalPostMigrationWorkContentItem)
        {
            // Every new entry starts visible; only a later report can hide it.
            return new UiOptionalPostMigrationWork
            {
                Key = optionalPostMigrationWorkContentItem.Key,
                Caption = optionalPostMigrationWorkContentItem.Caption,
                DescriptionText = optionalPostMigrationWorkContentItem.DescriptionText,
                InstructionText = optionalPostMigrationWorkContentItem.InstructionText,
                ButtonText = optionalPostMigrationWorkContentItem.ButtonText,
                Visible = true,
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
            bool visible;
            // Keys are matched exactly and case-sensitively, and any other key, including null,
            // stays visible. For example, an entry with key MigrateMails is shown only when
            // IsEmaMailsArchived is true.
            switch (uiOptionalPostMigrationWorkContentItem.Key)
            {
                case "OpenFristDocumentsDms":
                    // Shown only when the report's FristDocumentsDms collection has at least one
                    // element; a null collection counts as empty.
                    visible = !IsOptionalWorkListEmpty(PostMigrationReport.FristDocumentsDms);
                    break;
                case "MigrateMails":
                    visible = PostMigrationReport.IsEmaMailsArchived;
                    break;
                case "EmaUserStillLoggedIn":
                    visible = PostMigrationReport.IsEmaInstalled;
                    break;
                default:
                    visible = true;
                    break;
            }
            SetVisibleStateOfUiItem(uiOptionalPostMigrationWorkContentItem, visible);
        }

        private static bool IsOptionalWorkListEmpty<T>(ICollection<T> optionalMigrationWork) where T : OptionalMigrationWorkType
        {
            return optionalMigrationWork == null || optionalMigrationWork.Count == 0;
        }

        private void SetVisibleStateOfUiItem(UiOptionalPostMigrationWork uiOptionalPostMigrationWorkContentItem, bool isVisible)
        {
            uiOptionalPostMigrationWorkContentItem.Visible = isVisible;
            // ResetItem raises a ListChanged event for this index. Bound controls need it because
            // setting Visible alone raises no list notification.
            int index = OptionalPostMigrationWorks.IndexOf(uiOptionalPostMigrationWorkContentItem);
            OptionalPostMigrationWorks.ResetItem(index);
        }
    }
}
