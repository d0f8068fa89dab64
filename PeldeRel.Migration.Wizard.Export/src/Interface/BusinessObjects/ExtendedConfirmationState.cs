// The export wizard's own copy of 028's ExtendedConfirmationState (each wizard builds with its own business objects).
/*
 * Adds the user id and timestamp of a confirmation to the key and checked flag from
 * ConfirmationState.
 */
using System;

namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    public class ExtendedConfirmationState : ConfirmationState
    {
        public int UserId { get; set; }

        public DateTime Timestamp { get; set; }
    }
}
