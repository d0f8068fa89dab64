using System;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>
    /// Interface of the task handling class
    /// </summary>
    public interface ITaskInformation
    {
        /// <summary>
        /// Document identification
        /// </summary>
        Guid DocumentUid { get; set; }
        /// <summary>
        /// Employee identification
        /// </summary>
        Guid EmployeeUid { get; set; }
        /// <summary>
        /// Lawfile identification
        /// </summary>
        Guid LawFileUid { get; set; }
        /// <summary>
        /// Client identification
        /// </summary>
        Guid ClientUid { get; set; }

        /// <summary>
        /// File context for the Task
        /// </summary>
        string DocumentContext { get; set; }

        /// <summary>
        /// File Title for the Task
        /// </summary>
        string DocumentTitle { get; set; }
    }
}
