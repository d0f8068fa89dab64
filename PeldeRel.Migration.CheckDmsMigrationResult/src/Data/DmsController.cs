/*
 * Reads migration state from the DOKORG database through connections supplied by the connection
 * controller. It checks whether a connection can be made and whether u_dok_migrationinfos has rows
 * or holds the document actions XML. It also turns that XML into the list of excluded classic
 * documents. Each public call opens and disposes its own connection, so calls share no connection
 * state.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using PeldeRel.Migration.CheckDmsMigrationResult.Interface.BusinessObjects;
using PeldeRel.Migration.CheckDmsMigrationResult.Interface.Data;
using PeldeRel.Migration.CheckDmsMigrationResult.Interface.Extensions;
using PeldeRel.HelperLibrary.Interface.ExtensionTypes;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using RemoteExtendedMigrationActionDocument = PeldeRel.Migration.CheckDmsMigrationResult.Interface.BusinessObjects.RemoteExtendedMigrationActionDocument;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using System;
using System.Data;
using System.Data.SqlClient;
using PeldeRel.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface.Data;

namespace PeldeRel.Migration.CheckDmsMigrationResult.Data
{
    [Service(typeof(IDmsController))]
    public class DmsController : IDmsController
    {
        private readonly WorkItem _workItem;

        private IDmsConnectionController _dmsConnectionController;

        private const string GetAreMigrationInfosAvailableStatement = "SELECT count(1) FROM [TORDEREL].[u_dok_migrationinfos]";
        private const string GetDocumentActionsStatement = "SELECT wert FROM torderel.u_dok_migrationinfos WHERE name = 'DocumentActions.xml'";

        private IDmsConnectionController DmsConnectionController => _dmsConnectionController ?? (_dmsConnectionController = _workItem.Services.Get<IDmsConnectionController>(true));

        [InjectionConstructor]
        public DmsController([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        /// <summary>
        /// Gets a value indicating whether a connection to the DMS database can be created.
        /// </summary>
        /// <returns>
        /// True if a connection can be created;
        /// False otherwise.
        /// </returns>
        public bool IsPeldeRelAvailable()
        {
            // Only the creation of the handler is tested and no query runs, so a reachable
            // database without the migration table still counts as available. Exceptions for which
            // IsSystemException is true are not caught here.
            try
            {
                using (var connectionHandler = DmsConnectionController.CreateDokAbDbConnection())
                {
                    return connectionHandler != null;
                }
            }
            catch (Exception ex) when (!ex.IsSystemException())
            {
                return false;
            }
        }

        public IReadOnlyList<RemoteDmsClassicRepositoryEntry> GetExcludedDocumentList()
        {
            // The XML is read and deserialized in full, then filtered to excluded entries and
            // converted. If no XML is stored, the null is rejected by the guard in
            // DeserializeDocumentActions, so ExcludedDocumentsManager checks
            // DocumentActionsXmlExist first.
            return DeserializeDocumentActions(GetDocumentActionsXmlFromDb())
                .Where(x => x.IsExcluded)
                .ConvertToDmsClassicRepositoryEntries();
        }

        public bool AreMigrationInfosAvailable()
        {
            using (var connectionHandler = DmsConnectionController.CreateDokAbDbConnection())
            {
                using (var sqlCommand = new SqlCommand(GetAreMigrationInfosAvailableStatement, connectionHandler.SqlConnection))
                {
                    // A count of 0 gives false and any positive count gives true. A missing table
                    // makes the query fail with an exception that is not caught here.
                    return sqlCommand.ExecuteScalar().ConvertTo<int>() > 0;
                }
            }
        }

        public bool DocumentActionsXmlExist()
        {
            return !string.IsNullOrEmpty(GetDocumentActionsXmlFromDb());
        }

        public string GetDbPathDokAb()
        {
            return DmsConnectionController.GetDbPathDokAb();
        }

        private string GetDocumentActionsXmlFromDb()
        {
            using (var connectionHandler = DmsConnectionController.CreateDokAbDbConnection())
            {
                using (var sqlCommand = new SqlCommand(GetDocumentActionsStatement, connectionHandler.SqlConnection))
                {
                    // The as cast turns both a missing row and a DBNull value into null, which
                    // DocumentActionsXmlExist treats like an empty string.
                    return sqlCommand.ExecuteScalar() as string;
                }
            }
        }

        private static IEnumerable<RemoteExtendedMigrationActionDocument> DeserializeDocumentActions(string documentActionsXml)
        {
            Guard.ArgumentNotNull(documentActionsXml, nameof(documentActionsXml));

            // For this list type, XmlSerializer expects a root element named
            // ArrayOfRemoteExtendedMigrationActionDocument; any other root throws
            // InvalidOperationException.
            var xmlSerializer = new XmlSerializer(typeof(List<RemoteExtendedMigrationActionDocument>));

            using (var stringReader = new StringReader(documentActionsXml))
            {
                return xmlSerializer.Deserialize(stringReader) as List<RemoteExtendedMigrationActionDocument>;
            }
        }
    }
}
