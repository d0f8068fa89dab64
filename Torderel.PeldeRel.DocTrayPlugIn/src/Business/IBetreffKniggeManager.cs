using Torderel.PeldeRel.DocTrayPlugIn.Presentation;

namespace Torderel.PeldeRel.DocTrayPlugIn.Business
{
    /// <summary>
    /// Business logic for BetreffKnigge
    /// </summary>
    public interface IBetreffKniggeManager
    {
        /// <summary>
        /// Enables/disables the subject and note fields depending on the properties of the documents in the dicTray.
        /// </summary>
        /// <returns>true, if textfields should be disabled</returns>
        bool CheckKzDisableBetreff();
        /// <summary>
        /// Sets the subject and note fields.
        /// </summary>
        /// <param name="indexMaskPresentation">The index mask presentation.</param>
        void SetFields(IBetreffKniggeInformation indexMaskPresentation);

        /// <summary>
        /// Updates the rules after you leave the guid fields.
        /// </summary>
        /// <param name="indexMaskPresentation">The index mask presentation.</param>
        void UpdateRules(IBetreffKniggeInformation indexMaskPresentation);

        /// <summary>
        /// Sets the extender fields for the subject and notes fields in the indexmask
        /// </summary>
        /// <param name="indexMaskPresentation">The index mask presentation.</param>
        void SetExtenderFields(IBetreffKniggeInformation indexMaskPresentation);
    }
}
