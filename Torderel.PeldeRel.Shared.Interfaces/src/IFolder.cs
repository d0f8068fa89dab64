using System;

namespace Torderel.PeldeRel.Shared.Interfaces.DomainModel
{
    /// <summary>
    /// Provides the folder of the corporation.
    /// </summary>
    public interface IFolder : IDmsBaseDto
    {
        /// <summary>
        /// Provides the identifier of the folder.
        /// </summary>
        int Identifier { get; set; }

        /// <summary>
        /// Provides the access control list of the folder.
        /// </summary>
        string AccessControlList { get; set; }

        /// <summary>
        /// Provides the name of the folder.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Provides the area of the folder.
        /// </summary>
        IArea Area { get; set; }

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
