/*
 * Reports the outcome of table operations as bit flags that combine, so RefillError |
 * ReinitializeError is 3. Because Success is 0, HasFlag(Success) is true for every value.
 */
using System;

namespace PeldeRel.Pea.MatchingData.Business
{
    [Flags]
    public enum RefillState
    {
        /// <summary>
        /// The tables were refilled successfully.
        /// </summary>
        Succeeded = 0,

        /// <summary>
        /// Refilling the tables failed.
        /// </summary>
        Failed = 1,

        /// <summary>
        /// Reinitializing after refilling failed.
        /// </summary>
        SucceededFollowingFailure = 2,

        Started = 4,

        PartlySucceded = 8
    }
}
