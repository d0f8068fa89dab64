/*
 * Identifies a document of the classic system by its Guid and integer id, with value equality over
 * those two fields; ErrorReason is carried along but plays no part in equality or hashing.
 */
using System;
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace PeldeRel.Migration.ServiceContracts.BusinessObjects
{
    public class RemoteDocumentIdentifier
    {
        public Guid DocumentGuidClassic { get; set; }

        public int DocumentIdClassic { get; set; }

        public string ErrorReason { get; set; }

        public override bool Equals(object obj)
        {
            RemoteDocumentIdentifier identifier = obj as RemoteDocumentIdentifier;
            return Equals(identifier);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying the Guid hash by 397 spreads its bits before the XOR with the id;
                // unchecked lets the product wrap on overflow instead of throwing.
                return (DocumentGuidClassic.GetHashCode() * 397) ^ DocumentIdClassic;
            }
        }

        public static bool operator ==(RemoteDocumentIdentifier identifier1, RemoteDocumentIdentifier identifier2)
        {
            // The default comparer returns true for two nulls and false for one null, and
            // otherwise calls the overridden Equals(object).
            return EqualityComparer<RemoteDocumentIdentifier>.Default.Equals(identifier1, identifier2);
        }

        public static bool operator !=(RemoteDocumentIdentifier identifier1, RemoteDocumentIdentifier identifier2)
        {
            return !(identifier1 == identifier2);
        }

        protected bool Equals(RemoteDocumentIdentifier other)
        {
            return other != null && DocumentGuidClassic.Equals(other.DocumentGuidClassic) &&
                   DocumentIdClassic == other.DocumentIdClassic;
        }
    }
}
