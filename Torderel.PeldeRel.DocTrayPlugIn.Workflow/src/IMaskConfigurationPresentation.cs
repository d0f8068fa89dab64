/*
 * Written from its callers: the tray's mask configuration page (071's controller, 002's settings
 * extension, 058's work item/presentation). Mask parts and stored configurations as binding lists
 * with a settable selection, the per-control settings of the selection, IsDirty for unsaved edits,
 * refresh and save.
 */
using System.ComponentModel;
using Torderel.PeldeRel.DocTrayPlugIn.Business;

namespace Torderel.PeldeRel.DocTrayPlugIn.Workflow
{
    public interface IMaskConfigurationPresentation
    {
        BindingList<IConfigurableMaskPart> MaskParts { get; }

        IConfigurableMaskPart SelectedMaskPart { get; set; }

        BindingList<IAvailableMaskConfiguration> Configurations { get; }

        IAvailableMaskConfiguration SelectedConfiguration { get; set; }

        BindingList<IMaskControlConfiguration> ControlConfiguration { get; }

        bool IsDirty { get; }

        void RefreshControlConfiguration();

        void Save();
    }
}
