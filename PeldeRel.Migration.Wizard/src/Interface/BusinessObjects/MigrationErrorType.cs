/*
 * Identifies a kind of migration error by a reason and a change reason, and gives it value
 * equality. Two separate instances with the same pair compare equal, hash alike and match as
 * dictionary keys. Changing either property after an instance is used as a key makes it
 * unreachable.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class MigrationErrorType
    {
        public MigrationErrorReason ErrorReason { get; set; }

        public MigrationErrorChangeReason ChangeReason { get; set; }

        #region Overloads

        public override string ToString()
        {
            return $"{ErrorReason}.{ChangeReason}";
        }

        public override bool Equals(object obj)
        {
            var remoteMigrationErrorType = obj as MigrationErrorType;
            return Equals(remoteMigrationErrorType);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // For example, values 2 and 1 give 2 * 397 = 794, and 794 ^ 1 = 795. Unchecked
                // lets large products wrap around instead of throwing.
                return ((int)ErrorReason * 397) ^ (int)ChangeReason;
            }
        }

        public static bool operator ==(MigrationErrorType remoteMigrationErrorType1,
            MigrationErrorType remoteMigrationErrorType2)
        {
            // The default comparer checks for null on either side first, so null == null is true.
            // It calls Equals(object) only when both sides are non-null.
            return EqualityComparer<MigrationErrorType>.Default.Equals(remoteMigrationErrorType1,
                remoteMigrationErrorType2);
        }

        public static bool operator !=(MigrationErrorType remoteMigrationErrorType1,
            MigrationErrorType remoteMigrationErrorType2)
        {
            return !(remoteMigrationErrorType1 == remoteMigrationErrorType2);
        }

        protected bool Equals(MigrationErrorType other)
        {
            // Here != runs through the overloaded operator into that comparer's null check.
            // Because of that check it returns without recursing.
            return other != null
                   && ErrorReason == other.ErrorReason
                   && ChangeReason == other.ChangeReason;
        }

        #endregion
    }
}
