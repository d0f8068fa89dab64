/*
 * Choices for updating index data when analysis results arrive: ask the user, overwrite always, or
 * never overwrite. ShowDialog is 0, so it is the value of an unset field.
 */
namespace PeldeRel.Fred.ClientBase.Business
{
    public enum OverwriteIndexDataBehavior
    {
        /// <summary>
        /// Show Dialog to determine whether or not IndexData should be updated
        /// </summary>
        ShowDialog,

        /// <summary>
        /// Overwrite always
        /// </summary>
        OverwriteAlways,

        /// <summary>
        /// Never overwrite IndexData
        /// </summary>
        OverwriteNever
    }
}
