/*
 * Groups value fields under a name for display in a graphical editor, with an optional field to
 * edit next and a flag asking to replace an existing group.
 */
using System.Collections.Generic;

namespace Torderel.PeldeRel.AppComponents.Interfaces.DomainModel
{
    /// <summary>
    /// Richtlinien Gliederung von Eigenschaften in Gruppen innerhalb eines grafischen Editors
    /// </summary>
    public sealed class MultiIndexValueFieldGroup
    {
        /// <summary>
        /// Public constant text for the no-group case; as a const, its value is compiled into
        /// calling code.
        /// </summary>
        public const string NoGroupText = "<keine Angabe>";

        /// <summary>
        /// Name der Gruppe wie später im grafischen Editor angezeigt wird
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// Kollektion von Profileigenschaften
        /// </summary>
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public IReadOnlyCollection<MultiIndexValueField> ValueFields { get; set; }

        /// <summary>
        /// A single field reference; nothing here requires it to be one of ValueFields.
        /// </summary>
        public MultiIndexValueField MustEditNext { get; set; }

        /// <summary>
        /// Indikator, ob eine bestehende Eigenschaftsgruppe ersetzt werden soll
        /// </summary>
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public bool ReplaceExistingGroup { get; set; }
    }
    //###################################################################################################################################################
}
