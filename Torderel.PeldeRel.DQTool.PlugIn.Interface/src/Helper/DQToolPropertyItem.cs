/*
 * One field of an issue as the host shows it: the value found and how the user may change it.
 */
using System.Collections.Generic;

namespace Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper
{
    /// <summary>
    /// CreatePropertyItem sets every property except ValueColumn and
    /// VisibleColumnsInManualCleansingDropDown, so those stay null and an empty list unless the
    /// caller sets them afterwards.
    /// </summary>
    public class DQToolPropertyItem
    {
        public string DisplayName { get; set; }

        public string Value { get; set; }

        public bool IsModifialbeByUser { get; set; }

        public DQToolPreallocationMode PreallocationMode { get; set; }

        public bool IsMandatoryField { get; set; }

        public int DisplayOrder { get; set; }

        public bool ShowInModifiedView { get; set; }

        /// <summary>
        /// Marks a field whose value goes into the key that the documents of a DQToolFailureGroup
        /// share.
        /// </summary>
        public bool IsUsedForGroupKey { get; set; }

        public bool ShowButton { get; set; }

        public string ValueColumn { get; set; }

        public IList<string> VisibleColumnsInManualCleansingDropDown { get; set; } = new List<string>();

        /// <summary>
        /// The flags default to false, the preallocation mode to None and the display order to 0,
        /// so CreatePropertyItem("Name", v) gives an optional field the user cannot change.
        /// </summary>
        public static DQToolPropertyItem CreatePropertyItem(string displayName, string value, bool isModifiableByUser = false,
            DQToolPreallocationMode preallocationMode = DQToolPreallocationMode.None, bool isMandatoryField = false, int displayOrder = 0,
            bool showInModifiedView = false, bool isUsedForGroupKey = false, bool showButton = false)
        {
            // DQToolDocumentResultFactory fills the first eight arguments from
            // DqToolPropertyItemAttribute, so showButton keeps its default of false there.
            return new DQToolPropertyItem
            {
                DisplayName = displayName, Value = value, IsModifialbeByUser = isModifiableByUser, PreallocationMode = preallocationMode,
                IsMandatoryField = isMandatoryField, DisplayOrder = displayOrder, ShowInModifiedView = showInModifiedView,
                IsUsedForGroupKey = isUsedForGroupKey, ShowButton = showButton
            };
        }
    }
}
