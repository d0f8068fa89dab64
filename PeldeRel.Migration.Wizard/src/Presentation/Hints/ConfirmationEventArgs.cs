/*
 * Carries a confirmation choice as event data. It wraps the given key and checked flag into one
 * ConfirmationState that handlers read from a read-only property.
 */
using System;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Presentation.Hints
{
    /// <summary>
    /// EventArgs for Events that will save confirmationStates
    /// </summary>
    public class ConfirmationEventArgs : EventArgs
    {
        /// <summary>
        /// Creates a new instance of ConfirmationEventArgs
        /// </summary>
        /// <param name="key">key for the confirmationState</param>
        /// <param name="isChecked">specifies if confirmed</param>
        public ConfirmationEventArgs(string key, bool isChecked)
        {
            // Built once here; the property has no setter, so handlers cannot swap the object.
            this.ConfirmationState = new ConfirmationState {Key = key, IsChecked = isChecked};
        }

        /// <summary>
        /// The confirmationState to save
        /// </summary>
        public ConfirmationState ConfirmationState { get; }
    }
}
