/*
 * Written from its implementer, 002's DocTraySettingsExtension: a part of the tray that adds its pages to the tray's
 * settings dialog (loads them under the dialog's root item, shows the page of a key, saves, resets and disposes them).
 */
using Torderel.Framework.MicroParts.SettingsDialog;

namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow
{
    public interface IDocTraySettingsExtension
    {
        void LoadSettingsWorkItems(ISettingsDialogItem settingsDialogItem);

        void UpdateSettingsPage(string key);

        void SaveSettings();

        void ResetAllSettings();

        void DisposeSettingsWorkItems();
    }
}
