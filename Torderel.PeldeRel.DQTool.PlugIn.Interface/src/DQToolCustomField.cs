/*
 * An extra column the host shows in its grid beside a plug-in's issues: caption, index field, table and type.
 */
using System;

namespace Torderel.PeldeRel.DQTool.PlugIn.Interface
{
    public class DQToolCustomField
    {
        public string DisplayName { get; set; }

        public string FieldName { get; set; }

        public DQToolArchiveType ArchiveType { get; set; }

        public Type FieldType { get; set; }

        /// <summary>Whether the host shows the column (it still reads the field when not).</summary>
        public bool IsVisible { get; set; } = true;

        public static DQToolCustomField CreateNewDQToolCustomField(string displayName, string fieldName, DQToolArchiveType argArchiveType = DQToolArchiveType.All, Type fieldType = null)
        {
            return new DQToolCustomField { DisplayName = displayName, FieldName = fieldName, ArchiveType = argArchiveType, FieldType = fieldType ?? typeof(string) };
        }

        public static DQToolCustomField CreateNewDQToolCustomField(string displayName, string fieldName, bool isVisible)
        {
            var field = CreateNewDQToolCustomField(displayName, fieldName);
            field.IsVisible = isVisible;
            return field;
        }

        public static DQToolCustomField CreateNewDQToolCustomField(string displayName, string fieldName, Type fieldType)
        {
            return CreateNewDQToolCustomField(displayName, fieldName, DQToolArchiveType.All, fieldType);
        }
    }
}
