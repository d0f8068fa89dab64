/*
 * Ends a migration run after its cause was traced: the run's callers catch it to set the run's state only.
 */
using System;

namespace PeldeRel.Migration.Interface
{
    [Serializable]
    public class MigrationException : Exception
    {
        public MigrationException()
        {
        }

        public MigrationException(string message) : base(message)
        {
        }
    }
}
