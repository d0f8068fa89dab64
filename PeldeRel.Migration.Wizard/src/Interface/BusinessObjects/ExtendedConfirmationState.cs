/*
 * Adds the user id and timestamp of a confirmation to the key and checked flag from
 * ConfirmationState.
 */
using System;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class ExtendedConfirmationState : ConfirmationState
    {
        public int UserId { get; set; }

        public DateTime Timestamp { get; set; }
    }
}
