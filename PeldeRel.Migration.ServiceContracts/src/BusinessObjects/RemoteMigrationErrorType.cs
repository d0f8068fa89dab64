/*
 * Data contract that pairs an error reason with a change reason, with value equality over both and
 * a ToString that joins the two enum names with a dot. Only the two DataMember properties are sent
 * over the wire.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    [DataContract]
    public class RemoteMigrationErrorType
    {
        /// <summary>
        /// There is no parameterless constructor; this still deserializes because the
        /// DataContractSerializer creates instances without calling a constructor.
        /// </summary>
        public RemoteMigrationErrorType(RemoteMigrationErrorReason errorReason, RemoteMigrationErrorChangeReason changeReason)
        {
            ErrorReason = errorReason;
            ChangeReason = changeReason;
        }

        [DataMember]
        public RemoteMigrationErrorReason ErrorReason { get; set; }

        [DataMember]
        public RemoteMigrationErrorChangeReason ChangeReason { get; set; }

        public override string ToString()
        {
            return string.Format("{0}.{1}", ErrorReason, ChangeReason);
        }

        public override bool Equals(object obj)
        {
            RemoteMigrationErrorType type = obj as RemoteMigrationErrorType;
            return Equals(type);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Casts both enums to int; the factor 397 keeps swapped pairs apart, so (1,2)
                // hashes to 397^2 = 399 while (2,1) hashes to 794^1 = 795.
                return ((int)ErrorReason * 397) ^ (int)ChangeReason;
            }
        }

        public static bool operator ==(RemoteMigrationErrorType remoteMigrationErrorType1, RemoteMigrationErrorType remoteMigrationErrorType2)
        {
            return EqualityComparer<RemoteMigrationErrorType>.Default.Equals(remoteMigrationErrorType1, remoteMigrationErrorType2);
        }

        public static bool operator !=(RemoteMigrationErrorType remoteMigrationErrorType1, RemoteMigrationErrorType remoteMigrationErrorType2)
        {
            return !(remoteMigrationErrorType1 == remoteMigrationErrorType2);
        }

        protected bool Equals(RemoteMigrationErrorType other)
        {
            return other != null && ErrorReason == other.ErrorReason && ChangeReason == other.ChangeReason;
        }
    }
}
