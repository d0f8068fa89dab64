/*
 * A document of an archive's index table (e.g. I_ARCHIV), as the document data managers read and update it: every
 * column is a property of its collection (name, stored value, text), and the identifiers and system columns are
 * read and written through it, so an UPDATE built from the collection carries what callers changed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;

namespace Torderel.PeldeRel.Shared.Base.Business.DataTransferObjects
{
    /// <summary>
    /// The typed identifier and system-column properties have no fields of their own: each reads
    /// and writes an entry of _properties under its column name. A change made through a property
    /// is therefore also visible through Properties, and the reverse.
    /// </summary>
    [DmsDto(typeof(IDmsDocument))]
    public class DmsDocument : DmsBaseDto, IDmsDocument, IDmsDocumentInternal
    {
        /// <summary>
        /// This is the only store of the document's columns. Properties hands out this same
        /// instance, not a copy.
        /// </summary>
        private readonly DmsDocumentProperties _properties = new DmsDocumentProperties();

        public bool ReadOnly { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Read-only view of the BETREFF entry's text. It is null when that column was never set.
        /// </summary>
        public string Subject => _properties.GetPropertyValue("BETREFF");
        public string FileFullName { get; set; }
        public bool IsLink { get; set; }
        public int LeafPosition { get; set; }
        public string LeafUid { get; set; }
        public IDmsDocumentProperties Properties => _properties;
        public object NativeDocument { get; set; }
        public bool IndexTableDataWins { get; set; }
        /// <summary>
        /// Derived on every read from ReadOnly, so setting ReadOnly to true makes this false at
        /// once.
        /// </summary>
        public bool IsDocumentModifiable => !ReadOnly;
        public bool OwnsLock { get; set; }

        [DmsDataModelMapping("XHDOC")]
        public string XhDoc { get => (string)Get("XHDOC"); set => Set("XHDOC", value); }

        [DmsDataModelMapping("UNIQUE_DOK_ID")]
        public string UniqueDocId { get => (string)Get("UNIQUE_DOK_ID"); set => Set("UNIQUE_DOK_ID", value); }

        /// <summary>
        /// An absent or null XXSYSID reads as 0. A present value is unboxed with (int), so it must
        /// be stored as a boxed Int32.
        /// </summary>
        [DmsDataModelMapping("XXSYSID")]
        public int XxSysId { get => (int)(Get("XXSYSID") ?? 0); set => Set("XXSYSID", value); }

        /// <summary>
        /// Unlike its neighbours this property carries no DmsDataModelMapping attribute, but it
        /// still lives in the same collection under SYSDOCTYPES.
        /// </summary>
        public string SysDocTypes { get => (string)Get("SYSDOCTYPES"); set => Set("SYSDOCTYPES", value); }

        [DmsDataModelMapping("SYSTIMESTAMP")]
        public DateTime SysTimeStamp { get => (DateTime)(Get("SYSTIMESTAMP") ?? DateTime.MinValue); set => Set("SYSTIMESTAMP", value); }

        [DmsDataModelMapping("SYSMODIFYUSER")]
        public string SysModifyUser { get => (string)Get("SYSMODIFYUSER"); set => Set("SYSMODIFYUSER", value); }

        [DmsDataModelMapping("SYSINDEXSTATE")]
        public int SysIndexState { get => (int)(Get("SYSINDEXSTATE") ?? 0); set => Set("SYSINDEXSTATE", value); }

        [DmsDataModelMapping("SYSROWID")]
        public string SysRowId { get => (string)Get("SYSROWID"); set => Set("SYSROWID", value); }

        /// <summary>
        /// Only the native document reference is dropped; the column collection and the other
        /// properties keep their values.
        /// </summary>
        public void Dispose()
        {
            NativeDocument = null;
        }

        /// <summary>
        /// Null values print as empty text, e.g. a document with neither column set gives
        /// "DmsDocument;UniqueDocId=;XhDoc=".
        /// </summary>
        public override string ToString() => $"{GetType().Name};UniqueDocId={UniqueDocId};XhDoc={XhDoc}";

        /// <summary>
        /// The Exists check comes first because the indexer throws KeyNotFoundException for an
        /// unknown column.
        /// </summary>
        private object Get(string column) => _properties.Exists(column) ? _properties[column].DatastoreValue : null;

        /// <summary>
        /// Each write replaces the whole entry and marks it as modified and as store-backed. The
        /// text is value.ToString() in the current culture, so a DateTime's text depends on that
        /// culture; a null value gives null text.
        /// </summary>
        private void Set(string column, object value) => _properties[column] = new DmsDocumentPropertyModifiable
        {
            NameProperty = column, DatastoreValueProperty = value, StringValueProperty = value?.ToString(), DataStoreInformationProperty = true, ModifiedProperty = true,
        };

        /// <summary>The document's properties by column name (any letter case), in the order they were first set.</summary>
        private sealed class DmsDocumentProperties : DmsBaseDto, IDmsDocumentProperties
        {
            /// <summary>
            /// Case-insensitive keys make "xhdoc" and "XHDOC" one entry.
            /// </summary>
            private readonly Dictionary<string, DmsDocumentProperty> _byName = new Dictionary<string, DmsDocumentProperty>(StringComparer.OrdinalIgnoreCase);
            /// <summary>
            /// Keeps the spelling of each name as it was first set, which fixes the enumeration
            /// order.
            /// </summary>
            private readonly List<string> _order = new List<string>();

            public DmsDocumentProperty this[string propertyName]
            {
                // Throws for unknown names; callers test with Exists first.
                get => _byName[propertyName];
                set
                {
                    // Only a new name is appended, so a later write keeps the column's original
                    // position and adds no duplicate.
                    if (!_byName.ContainsKey(propertyName)) _order.Add(propertyName);
                    _byName[propertyName] = value;
                }
            }

            public bool Exists(string propertyName) => _byName.ContainsKey(propertyName);

            /// <summary>
            /// Stores the same string as both the stored value and the text.
            /// </summary>
            public void SetPropertyValue(string propertyKey, string propertyValue)
                => this[propertyKey] = new DmsDocumentPropertyModifiable { NameProperty = propertyKey, DatastoreValueProperty = propertyValue, StringValueProperty = propertyValue, DataStoreInformationProperty = true, ModifiedProperty = true };

            public string GetPropertyValue(string propertyKey) => Exists(propertyKey) ? this[propertyKey].StringValue : null;

            /// <summary>
            /// Builds a fresh list on each call, so entries added while enumerating do not disturb
            /// the running loop.
            /// </summary>
            public IEnumerator<DmsDocumentProperty> GetEnumerator() => _order.ConvertAll(name => _byName[name]).GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }
}
