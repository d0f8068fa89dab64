/*
 * Holds a value key that identifies an archive object by server, medium and object id plus file
 * name. Equality and hashing compare the file name case-insensitively.
 */
using System;

namespace PeldeRel.Migration.ExportDocuments
{
    internal class DocObjectKey
    {
        public int ServerId { get;  set; }

        public int MediumId { get;  set; }

        public int ObjektId { get;  set; }

        public string Filename { get;  set; }

        /// <summary>
        /// Hashes with XOR and a case-insensitive file-name hash. Keys that differ only in
        /// file-name case therefore hash alike, which matches Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return ServerId.GetHashCode() ^
                MediumId.GetHashCode() ^
                ObjektId.GetHashCode() ^
                (Filename == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(Filename));
        }

        public override bool Equals(object obj)
        {
            if (!(obj is DocObjectKey other))
            {
                return false;
            }

            // The file name check uses OrdinalIgnoreCase; the numeric ids must match exactly.
            return other.ServerId == ServerId
                && other.MediumId == MediumId
                && other.ObjektId == ObjektId
                && string.Equals(other.Filename, Filename, StringComparison.OrdinalIgnoreCase);
        }
    }
}
