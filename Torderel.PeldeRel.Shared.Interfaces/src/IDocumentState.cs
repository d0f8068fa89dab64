/*
 * A selectable document state with identifier, name, context, context link, sort order, and
 * default and read-only markers.
 */
using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    public interface IDocumentState : IDmsBaseDto
    {
        int Identifier { get; set; }

        string Name { get; set; }

        string Context { get; set; }

        string ContextLink { get; set; }

        /// <summary>
        /// Default and ReadOnly are strings, not bools, so the interface does not limit them to two
        /// values and callers must compare text.
        /// </summary>
        string Default { get; set; }

        /// <summary>
        /// SortOrder is an int, so states ordered by it compare numerically: 2 sorts before 10.
        /// </summary>
        int SortOrder { get; set; }

        string ReadOnly { get; set; }
        /// <summary>
        /// Gets the current time stamp of the current instance in DATABASE.
        /// </summary>
        DateTime SysTimeStamp { get; set; }

        /// <summary>
        /// Gets the current modified user of the current instance in DATABASE.
        /// </summary>
        string SysModifyUser { get; set; }

        /// <summary>
        /// Gets the record state of the current instance in DATABASE.
        /// </summary>
        int SysIndexState { get; set; }

        /// <summary>
        /// Gets the row id of the current instance in DATABASE.
        /// </summary>
        string SysRowId { get; set; }
    }
}
