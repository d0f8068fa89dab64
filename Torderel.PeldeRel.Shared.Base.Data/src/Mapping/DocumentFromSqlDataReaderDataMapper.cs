/*
 * Base class for document mappers that fills an IDmsDocument from a SqlDataReader row in three
 * virtual steps, then clears every property's modified flag. Static properties come from the
 * inherited MapDtoInstance, dynamic ones from reader columns named after each property, and
 * derived flags from SysIndexState and the XXFLAGS column. A null document or reader is only
 * recorded, not thrown. Failures in the static step and the property loop are recorded and
 * rethrown; failures in the derived step are recorded and swallowed.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Versioning;
using Torderel.PeldeRel.Shared.Base.Data.OpCodes;
using Torderel.PeldeRel.Shared.Base.PrivateInterfaces;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

namespace Torderel.PeldeRel.Shared.Base.Data.Mapping
{
    public abstract class DocumentFromSqlDataReaderDataMapper : DmsDataMapperFromSqlDataReader<IDmsDocument>
    {
        /// <summary>
        /// Bit tested in XXFLAGS: 0x201 &amp; 0x200 gives 0x200, so the document is a link; 0x1FF
        /// &amp; 0x200 gives 0, so it is not.
        /// </summary>
        private const int LinkMask = 0x200;

        #region constructors & destructor

        protected DocumentFromSqlDataReaderDataMapper()
        {
        }

        #endregion

        #region methods

        protected override void Map(IDmsDocument document, SqlDataReader reader)
        {
            if (document != null && reader != null)
            {
                MapStaticDocumentProperties(document, reader);
                MapDynamicDocumentProperties(document, reader);
                MapDerivedProperties(document, reader);

                // Runs last so that, whatever the three steps wrote, every property leaves Map
                // with ModifiedProperty false.
                ResetPropertiesModifiedFlag(document);
            }
            else
            {
                // Records which argument was null and returns without mapping anything.
                DmsRecorder.RecordInformation(Reasons.MethodFlow, OpCodes.DataModelMappingModule.BaseMap,
                    "<null> found: doc = {0} | rdr = {1}",
                    (document == null) ? "<null>" : "OK",
                    (reader == null) ? "<null>" : "OK");
            }
        }

        protected virtual void MapStaticDocumentProperties(IDmsDocument document, SqlDataReader reader)
        {
            try
            {
                MapDtoInstance(document, reader);
            }
            catch (Exception exc)
            {
                DmsRecorder.RecordError(DataModelMappingModule.BaseMapStaticDocumentProperties, exc);

                throw;
            }
        }

        protected virtual void MapDynamicDocumentProperties(IDmsDocument document, SqlDataReader reader)
        {
            try
            {
                foreach (var property in document.Properties)
                {
                    object dataValue = null;

                    try
                    {
                        using (var scope = DmsRecorder.RecordScope(Reasons.Debug,
                            DataModelMappingModule.BaseMapDynamicDocumentProperties,
                            string.Format("datastore = {0} | {1}", property.DataStoreInformation, property.Name),
                            null, this))
                        {
                            // Only properties with DataStoreInformation true are read; the others
                            // keep dataValue null and are skipped below.
                            if (property.DataStoreInformation)
                            {
                                // A name missing from the result set makes the indexer throw; the
                                // inner catch records it at Debug level and the loop continues. If
                                // the read works but the type lookup fails, dataValue is still
                                // applied below.
                                dataValue = reader[property.Name];
                                scope.RecordInformation("AFTER accessing SqlDataReader with INDEXER...");

                                property.AsModifiable().DatastoreType = reader.GetFieldType(reader.GetOrdinal(property.Name));
                                scope.RecordInformation("AFTER setting datastore-type in property...");
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        DmsRecorder.Record(Reasons.Debug, DataModelMappingModule.BaseMapDynamicDocumentProperties,
                            exc.Message);
                    }

                    // DBNull.Value and null both leave the property's existing values unchanged.
                    if (dataValue != DBNull.Value && dataValue != null)
                    {
                        property.AsModifiable().DatastoreValueProperty = dataValue;
                        property.AsModifiable().StringValueProperty = ConvertToString(dataValue);
                    }
                }
            }
            catch (Exception exc)
            {
                DmsRecorder.RecordError(DataModelMappingModule.BaseMapDynamicDocumentProperties, exc);

                throw;
            }
        }

        protected virtual void MapDerivedProperties(IDmsDocument document, SqlDataReader reader)
        {
            try
            {
                // Either SysIndexState value sets IndexTableDataWins; any other value leaves it as
                // it was.
                if (document.SysIndexState == 1 || document.SysIndexState == 0x1007F)
                {
                    document.AsDmsDocumentInternal().IndexTableDataWins = true;
                }

                try
                {
                    // A missing XXFLAGS column, a DBNull or a non-int value makes the int cast
                    // throw; that is recorded at Debug level and IsLink keeps its prior value.
                    if ((((int)reader["XXFLAGS"]) & LinkMask) == LinkMask)
                    {
                        document.AsDmsDocumentInternal().IsLink = true;
                    }
                }
                catch (Exception exc)
                {
                    DmsRecorder.Record(Reasons.Debug, DataModelMappingModule.BaseMapDerivedProperties,
                        exc.Message);
                }
            }
            catch (Exception exc)
            {
                // Not rethrown, so this step never stops Map and the flag reset still runs.
                DmsRecorder.RecordError(DataModelMappingModule.BaseMapDerivedProperties, exc);
            }
        }

        /// <summary>
        /// Returns null for null; its only caller already excludes null and DBNull.
        /// </summary>
        private string ConvertToString(object value)
        {
            string stringValue = null;

            if (value != null)
            {
                stringValue = value.ToString();
            }

            return stringValue;
        }

        private void ResetPropertiesModifiedFlag(IDmsDocument document)
        {
            if (document != null)
            {
                foreach (var property in document.Properties)
                {
                    property.AsModifiable().ModifiedProperty = false;
                }
            }
        }

        #endregion
    }
}
