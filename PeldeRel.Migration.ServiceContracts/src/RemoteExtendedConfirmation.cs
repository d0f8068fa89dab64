/*
 * Extends a confirmation with the id of the user who set it and a timestamp, and can copy itself.
 */
using System;
using PeldeRel.Migration.ServiceContracts.Interface;

namespace PeldeRel.Migration.ServiceContracts
{
    public class RemoteExtendedConfirmation : RemoteConfirmation, ICloneable<RemoteExtendedConfirmation>
    {
        public int UserId { get; set; }
        public DateTime Timestamp { get; set; }

        public RemoteExtendedConfirmation Clone()
        {
            // A shallow copy is independent because Key is an immutable string and the rest are
            // value types.
            return (RemoteExtendedConfirmation) MemberwiseClone();
        }
    }
}
