namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>
    /// Interface of the TaskManager
    /// </summary>
    public interface ITaskManager
    {
        /// <summary>
        /// Using the LawFileGuid to create a new task with the current user.
        /// </summary>
        /// <param name="document">task </param>
        void CreateTask(ITaskInformation document);

        /// <summary>
        /// Returns whether the new task functionality is available.
        /// </summary>
        /// <value>state of the (file) task creation</value>
        bool NewTaskAllowed { get; }
    }
}
