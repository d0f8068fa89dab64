/*
 * Provides a checked cast from WorkItem to a more specific type that throws a wizard exception
 * instead of returning null.
 */
using PeldeRel.Migration.Wizard.Base.Interface.Exceptions;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Workflow.Extensions
{
    /// <summary>
    /// Some extension methods for <see cref="WorkItem"/>
    /// </summary>
    public static class WorkItemExtensions
    {
        /// <summary>
        /// Returns the work item cast to T. A null work item or one of another type fails the
        /// pattern test and throws MigrationWizardException naming T.
        /// </summary>
        public static T As<T>(this WorkItem workItem) where T : class
        {
            if (!(workItem is T result))
            {
                throw new MigrationWizardException($"WorkItem should be of type {typeof(T)}");
            }

            return result;
        }
    }
}
