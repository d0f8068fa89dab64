namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>
    /// Interface of a LinkManager
    /// </summary>
    public interface ILinkManager
    {
        /// <summary>
        /// Returns an ILink-Object with the default values
        /// </summary>
        ILink NewLink();

        /// <summary>
        /// Using the LawFileGuid to create a new task with the current user.
        /// </summary>
        /// <param name="taskInformation">task informations (e.g. document guid, employee guid, laywfile guid)</param>
        bool CreateTask(ITaskInformation taskInformation);

        /// <summary>
        /// Returns whether the new task functionality is available.
        /// </summary>
        /// <value>state of the (file) task creation</value>
        bool NewTaskAllowed { get; }
    }
}
