/*
 * Adds filing-mask pages to the document tray's settings dialog, but only for an administrator or
 * manager while the security manager is active, and drives saving, restoring, resetting and
 * disposing them. LoadSettingsWorkItems registers the mask configuration work item and builds a
 * tree with one node per mask part and a child per available configuration. All child nodes share
 * that single work item and its view. UpdateSettingsPage chooses which configuration the view
 * shows by matching its key against configuration ids and publishing the presentation through the
 * work item's state.
 */
using Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Interface;
using Torderel.PeldeRel.DocTrayPlugIn.Business;
using Torderel.PeldeRel.DocTrayPlugIn.Presentation;
using Torderel.PeldeRel.DiagPro.PlugIn.Workflow.FormConfiguration;
using Torderel.PeldeRel.Interface.Common;
using PeldeRel.Dokumentekorb.Public;
using Torderel.Framework;
using Torderel.Framework.Messages;
using Torderel.Framework.MicroParts.SettingsDialog;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.Security;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow
{
    #region Using Statements

    using System;
    using System.Drawing;
    using System.Linq;
    using System.Threading;

    #endregion

    [WorkItem(typeof(IDocTraySettingsExtension))]
    public class DocTraySettingsExtension : UIWorkItem, IDocTraySettingsExtension
    {
        private ISecurityManager nukoSecurityManager;

        private ISecurityManager NukoSecurityManager =>
            this.nukoSecurityManager ?? (nukoSecurityManager = Services.Get<ISecurityManager>());

        #region Private Fields

        private IMaskConfigurationWorkItem maskConfigurationWorkItem;
        
        private IMaskConfigurationPresentation maskConfigurationPresentation;

        #endregion

        #region Properties

        /// <summary>
        /// Looked up by the same key under which LoadSettingsWorkItems adds it, and cached until
        /// DisposeSettingsWorkItems clears the field.
        /// </summary>
        private IMaskConfigurationWorkItem MaskConfigurationWorkItem =>
            maskConfigurationWorkItem ?? (maskConfigurationWorkItem =
                WorkItems.Get<MaskConfigurationWorkItem>(
                    "Torderel.PeldeRel.DocTrayPlugIn.Workflow.MaskConfigurationWorkItem"));

        /// <summary>
        /// Built once from the mask configuration manager and installed environment manager
        /// services; ResetAllSettings may replace the cached instance with the one held in the work
        /// item's state.
        /// </summary>
        private IMaskConfigurationPresentation MaskConfigurationPresentation =>
        maskConfigurationPresentation ?? (maskConfigurationPresentation =
            new MaskConfigurationPresentation(
                Services.Get<IMaskConfigurationManager>(),
                Services.Get<Torderel.Arbeitsplatz.IEO.InstalledEnvironmentManager.Services.IInstalledEnvironmentManager>()));

        private bool IsNuko => NukoSecurityManager.IsActive;

        /// <summary>
        /// True only when the security manager is active and the thread principal is a
        /// NukoPrincipal with the Admin or Manager role. Every other case gives false, and the
        /// public methods that check it then return without doing anything.
        /// </summary>
        private bool IsAdmin
        {
            get
            {
                if (IsNuko)
                {
                    if (Thread.CurrentPrincipal is NukoPrincipal nukoPrincipal)
                    {
                        if (nukoPrincipal.Identity.UserRole == NukoBuiltInRole.Admin ||
                            nukoPrincipal.Identity.UserRole == NukoBuiltInRole.Manager)
                        {
                            return true;
                        }
                    }

                    return false;
                }

                return false;
            }
        }

        #endregion

        #region Privat methods

        /// <summary>
        /// Adds the top filing-mask node under the dialog's root, with its own empty work item and
        /// no view, then fills in its children.
        /// </summary>
        private void LoadMaskConfigurationSettingsNode(
            ISettingsDialogItem settingsRootItem)
        {
            var settingsWorkItem = new WorkItem();

            ISettingsDialogItem smartPart = settingsRootItem.AddItem(
                "Ablagemaske",
                "Ablagemaske", null, settingsWorkItem);
            smartPart.Description =
                "Konfiguration der Ablagemaske";

            // The 32x32 icon is applied only when the resource is found, and the same image is
            // passed down so every child node gets it too.
            Image imgResource = DpiHelper.GetResourceImage("FI_Eigenschaften_ImageIcon",
                "Torderel.PeldeRel.DocTrayPlugIn.Resources.Default", this, 32, 32);

            if (imgResource != null)
            {
                smartPart.ItemImage = imgResource;
            }

            LoadConfigurationHierarchyForMaskConfiguration(smartPart, imgResource);
        }

        /// <summary>
        /// Builds two levels beneath the given node: a grouping node per configurable mask part,
        /// keyed by the part's type and without a view, and under it one leaf per available
        /// configuration.
        /// </summary>
        private void LoadConfigurationHierarchyForMaskConfiguration(ISettingsDialogItem dialogItem, Image eigenschaftenImageIcon)
        {
            foreach (IConfigurableMaskPart configurableMaskPart in MaskConfigurationPresentation
                         .MaskParts)
            {
                ISettingsDialogItem genericNode = dialogItem.AddItem(
                    configurableMaskPart.Type, configurableMaskPart.Name, null, new WorkItem());

                genericNode.Description = configurableMaskPart.Name;

                if (eigenschaftenImageIcon != null)
                {
                    genericNode.ItemImage = eigenschaftenImageIcon;
                }

                foreach (IAvailableMaskConfiguration maskConfiguration in configurableMaskPart.Configurations)
                {
                    // Every leaf reuses the one mask configuration work item, which is run again
                    // for each configuration and whose view is fetched from its smart parts by
                    // name. All leaves therefore show the same view.
                    var uiWorkItem = MaskConfigurationWorkItem as UIWorkItem;

                    if (uiWorkItem != null)
                    {
                        uiWorkItem.Run();

                        var smartPart = uiWorkItem.SmartParts["Torderel.PeldeRel.DocTrayPlugIn.Presentation.MaskConfigurationView"] as ISettingsDialogSmartPart;

                        // The leaf key is the configuration id, the same value UpdateSettingsPage
                        // compares against its key.
                        ISettingsDialogItem concreteNode =
                            genericNode.AddItem(maskConfiguration.Id, maskConfiguration.Name, smartPart,
                                (WorkItem)MaskConfigurationWorkItem);

                        concreteNode.Description = maskConfiguration.Name;

                        if (eigenschaftenImageIcon != null)
                        {
                            concreteNode.ItemImage = eigenschaftenImageIcon;
                        }
                    }
                }
            }
        }

        #endregion

        #region IDocTraySettingsExtension Member

        /// <summary>
        /// Saves the settings.
        /// </summary>
        public void SaveSettings()
        {
            if (this.MaskConfigurationWorkItem != null)
            {
                this.MaskConfigurationWorkItem.SaveFormConfiguration();
            }
        }

        /// <summary>
        /// Disposes the settings work items.
        /// </summary>
        public void DisposeSettingsWorkItems()
        {

            // Clearing the field after Terminate makes the property look the work item up again on
            // its next use.
            UIWorkItem maskConfigurationWorkItem = this.MaskConfigurationWorkItem as UIWorkItem;
            if (maskConfigurationWorkItem != null)
            {
                maskConfigurationWorkItem.Terminate();
                this.maskConfigurationWorkItem = null;
            }
        }

        /// <summary>
        /// Updates the settings page.
        /// </summary>
        /// <param name="key">The key.</param>
        public void UpdateSettingsPage(string key)
        {
            if (!this.IsAdmin)
            {
                return;
            }

            // Unsaved changes are saved only on a YES answer; any other answer restores the stored
            // configuration for the current context before switching.
            if (this.MaskConfigurationPresentation.IsDirty)
            {
                var messageManager = Services.Get<IMessageManager>();

                if (messageManager.Show<MessageResult>(this, "DKO10042", MessageAnswerSet.YESNOCANCEL) == MessageResult.YES)
                {
                    this.MaskConfigurationWorkItem.SaveFormConfiguration();
                }
                else
                {
                    this.MaskConfigurationWorkItem.RestoreFormConfigurationForCurrentContext();
                }
            }

            // Each mask part's result overwrites the previous selection and is published in the
            // work item state. The loop stops at the first part holding a configuration with this
            // id: a match in the second part leaves that configuration selected, while no match
            // anywhere leaves SelectedConfiguration null.
            foreach (var configurableMaskPart in MaskConfigurationPresentation.MaskParts)
            {
                var selectedConfiguration = configurableMaskPart.Configurations.FirstOrDefault(c => c.Id == key);
                this.MaskConfigurationPresentation.SelectedConfiguration = selectedConfiguration;

                ((WorkItem)this.MaskConfigurationWorkItem).State["Torderel.PeldeRel.Workflow.MaskConfigurationState"] = this.MaskConfigurationPresentation;

                if (selectedConfiguration != null)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Loads the settings work items.
        /// </summary>
        /// <param name="settingsDialogItem">The settings dialog item.</param>
        public void LoadSettingsWorkItems(ISettingsDialogItem settingsDialogItem)
        {
            if (!this.IsAdmin)
            {
                return;
            }

            ISettingsDialogItem dialogItem = settingsDialogItem;
            if (!this.WorkItems.Contains("Torderel.PeldeRel.DocTrayPlugIn.Workflow.MaskConfigurationWorkItem"))
            {
                this.WorkItems.AddNew<MaskConfigurationWorkItem>(
                    "Torderel.PeldeRel.DocTrayPlugIn.Workflow.MaskConfigurationWorkItem");
            }

            if (dialogItem == null)
            {
                return;
            }            

            this.LoadMaskConfigurationSettingsNode(dialogItem);
        }

        /// <summary>
        /// Resets all settings.
        /// </summary>
        public void ResetAllSettings()
        {
            if (!this.IsAdmin)
            {
                return;
            }

            // The selection is captured before the reset so UpdateSettingsPage can select the same
            // configuration again afterwards.
            var selectedConfigurationId = string.Empty;
            if (this.MaskConfigurationPresentation != null && this.MaskConfigurationPresentation.SelectedConfiguration != null)
            {
                selectedConfigurationId = this.MaskConfigurationPresentation.SelectedConfiguration.Id;
            }

            this.MaskConfigurationWorkItem.ResetFormConfiguration();

            // If the state holds no MaskConfigurationPresentation, the field becomes null and the
            // property builds a fresh instance on its next access.
            this.maskConfigurationPresentation = ((WorkItem)this.MaskConfigurationWorkItem).State["Torderel.PeldeRel.Workflow.MaskConfigurationState"] as MaskConfigurationPresentation;

            this.UpdateSettingsPage(selectedConfigurationId);
        }

        #endregion
    }
}
