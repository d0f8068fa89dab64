using System.Collections.Generic;

namespace Torderel.PeldeRel.AppComponents.Interfaces.DomainModel
{
    /// <summary>
    /// Handler taking care of special index-fields.
    /// <para />
    /// The Handler will be used by every control, which implement the following interface:
    /// <para />
    /// Torderel.MetaDataBasedUi.WinForms.Plugins.StdControls.Interfaces.IMultiIndexBrowsableField
    /// </summary>
    public interface IMultiIndexBrowsableFieldHandler
    {
        /// <param name="editingInfo">The editing info for the field.</param>
        /// <param name="valueFields">
        /// A read only collection containing all value-fields in referenced by this instance.
        /// <para />
        /// The key is the physical name of the field.
        /// </param>
        void GetInitialEditingInfoByBrowsing(MultiIndexFieldEditingInfo editingInfo,
            IReadOnlyDictionary<string, MultiIndexValueField> valueFields);

        /// <summary>
        /// To be called to reset field when entering the browse-dialog.
        /// </summary>
        /// <param name="editingInfo">The editing info for the field.</param>
        /// <param name="valueFields">
        /// A read only collection containing all value-fields in referenced by this instance.
        /// <para />
        /// The key is the physical name of the field.
        /// </param>
        void ResetInitialEditingInfoForBrowsing(MultiIndexFieldEditingInfo editingInfo,
            IReadOnlyDictionary<string, MultiIndexValueField> valueFields);
    }
    //###################################################################################################################################################
}
