/*
 * Supplies post-migration data through the work item service. Each public method opens a recorder
 * scope, then either queries the document database or reads an XmlSerializer file from the import
 * folder under the active data path, depending on isDmsActivated. Both sources hold the same
 * serialized format, because the database rows are keyed by the same file names as the import
 * files. Service dependencies are resolved on first property access and cached in fields. Deadline
 * documents come from the DmsClassic connection instead and are skipped entirely when
 * PlatformManager.IsBo is true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using PeldeRel.Base.Interface.Data;
using PeldeRel.Base.Interface.Documents;
using PeldeRel.Base.Interface.Infrastructure.DatabaseManagement;
using PeldeRel.Base.Interface.Infrastructure.Environment;
using PeldeRel.Base.Interface.Infrastructure.FileUtilities;
using PeldeRel.Base.Interface.Infrastructure.Logging.Exception;
using PeldeRel.Base.Interface.Infrastructure.Productkacheln;
using PeldeRel.Base.Interface.Infrastructure.Productkacheln.DataContract;
using PeldeRel.Base.Interface.OpCodes.Migration.Workflow;
using PeldeRel.OpCodes;
using PeldeRel.Base.Interface.Plugins;
using PeldeRel.Base.Interface.Plugins.Security;
using PeldeRel.Base.Interface.Services;
using PeldeRel.Base.Interface.Services.Database;
using PeldeRel.Base.Interface.Services.Database.Model.EF.DomainModel;
using PeldeRel.Base.Interface.Services.Database.SystemData;
using PeldeRel.Base.Interface.Services.SessionManagement;
using PeldeRel.Base.Utilities;
using PeldeRel.Business;
using PeldeRel.Business.Indexing;
using PeldeRel.Business.Migration;
using PeldeRel.Business.Security;
using PeldeRel.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface.Data;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Interface;
using PeldeRel.Interface.PlugIns;
using PeldeRel.Interface.PlugIns.Database;
using PeldeRel.Interface.PlugIns.Documents;
using PeldeRel.Interface.PlugIns.Security;
using PeldeRel.Migration.Interface;
using PeldeRel.Migration.Interface.Workflow;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.ServiceContracts.BusinessObjects.DmsClassicQueries;
using PeldeRel.Net.Shared;
using Torderel.Framework.DataStructures;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Windows.Forms;
using Microsoft.Win32;


namespace PeldeRel.Migration.Workflow
{
  /// <summary>
  /// Registered as the IPostWorkWorkItem implementation; its only state is the cached service
  /// references below.
  /// </summary>
  [WorkItem(typeof(IPostWorkWorkItem))]
  public class PostWorkWorkItem : WorkItem, IPostWorkWorkItem
  {
    /// <summary>
    /// Subfolder of SystemManager.ActiveDataPath where the file-based readers look for their XML
    /// files.
    /// </summary>
    private const string ImportFolder = "import";
    private IMigrationLogger _migrationLogger;
    private IConnectionController _connectionController;
    private ISystemManager _systemManager;
    private IMigrationInformationManager _migrationInformationManager;
    private IPlatformManager _platformManager;

    #region Properties

    /// <summary>
    /// Each service property resolves through Services.Get on first use and keeps the result in its
    /// backing field, so later calls reuse the same instance.
    /// </summary>
    private ISystemManager SystemManager
    {
      get { return _systemManager ?? (_systemManager = Services.Get<ISystemManager>(true)); }
    }

    private IMigrationLogger MigrationLogger
    {
      get { return _migrationLogger ?? (_migrationLogger = Services.Get<IMigrationLogger>(true)); }
    }

    private IConnectionController ConnectionController
    {
      get { return _connectionController ?? (_connectionController = Services.Get<IConnectionController>(true)); }
    }

    private IMigrationInformationManager MigrationInformationManager
    {
      get { return _migrationInformationManager ?? (_migrationInformationManager = Services.Get<IMigrationInformationManager>(true)); }
    }

    private IPlatformManager PlatformManager
    {
      get { return _platformManager ?? (_platformManager = Services.Get<IPlatformManager>(true)); }
    }

    /// <summary>
    /// Rebuilt on every access, so the path follows the current value of ActiveDataPath rather than
    /// the value seen at first use.
    /// </summary>
    private string DocumentsWithShortenNotesLogFilename
    {
      get
      {
        return Path.Combine(SystemManager.ActiveDataPath, ImportFolder, "NotesWithMoreThanMaxLenChars.xml");
      }
    }

    private string DocuAclFilename
    {
      get
      {
        return Path.Combine(SystemManager.ActiveDataPath, ImportFolder, "DocuAcls.xml");
      }
    }

    #endregion

    #region Interface-Methods

    /// <summary>
    /// True reads the serialized list from the document database, false reads it from the import
    /// folder file; both yield an empty list when nothing is stored.
    /// </summary>
    public IList<XmlDocument> GetDocumentsWithShortenNotes(bool isDmsActivated)
    {
      using (DmsRecorder.RecordScope(Reasons.External, PostWorkWorkItemModule.GetDocumentsWithShortenNotes, isDmsActivated.ToString(CultureInfo.CurrentCulture)))
      {
        return isDmsActivated ? GetDocumentsWithShortenNotesFromDb() : GetDocumentsWithShortenNotesFromFile();
      }
    }

    public IList<AclRuleEntry> GetDocumentAclEntries(bool isDmsActivated)
    {
      using (DmsRecorder.RecordScope(Reasons.External, PostWorkWorkItemModule.GetDocumentAclEntries, isDmsActivated.ToString(CultureInfo.CurrentCulture)))
      {
        return isDmsActivated ? GetDocumentAclEntriesFromDb() : GetDocumentAclEntriesFromFile();
      }
    }

    public IList<AclRuleEntry> GetDocumentAclEntriesFromFile()
    {
      using (DmsRecorder.RecordScope(Reasons.External, PostWorkWorkItemModule.GetDocumentAclEntriesFromFile, null))
      {
        try
        {
          // A missing file is not an error and yields an empty list.
          if (!File.Exists(DocuAclFilename))
          {
            return new List<AclRuleEntry>();
          }

          using (var file = new StreamReader(DocuAclFilename, Encoding.UTF8))
          {
            var reader = new XmlSerializer(typeof (List<AclRuleEntry>));
            // The file is decoded as UTF-8 unless a byte order mark says otherwise.
            return reader.Deserialize(file) as List<AclRuleEntry>;
          }
        }
        catch (Exception ex) when (!ex.IsSystemException())
        {
          // Any exception for which IsSystemException returns false, such as malformed XML, is
          // rethrown here, like the rest, so the caller never mistakes it for an empty list.
          throw;
        }
      }
    }

    public IList<MigrationLog> GetDocumentsWithShortenBemerkung(bool isDmsActivated)
    {
      using (DmsRecorder.RecordScope(Reasons.External, PostWorkWorkItemModule.GetDocumentsWithShortenBemerkung, isDmsActivated.ToString(CultureInfo.CurrentCulture)))
      {
        // ReadChangesFromDb is called only on the activated path; the filter below runs on
        // MigrationLogger.DocumentChangedList in both cases.
        if (isDmsActivated)
        {
          MigrationInformationManager.ReadChangesFromDb();
        }

        // Only entries with change number IdxBemerkungAufAnlageGekuerzt are kept; a null change
        // list gives an empty list instead of a NullReferenceException.
        return MigrationLogger.DocumentChangedList?.FindAll(c => c.AenderungsNummer == EnumAenderungsNummer.IdxBemerkungAufAnlageGekuerzt) ?? new List<MigrationLog>();
      }
    }

    public IList<ServiceContracts.BusinessObjects.DmsClassicQueries.DmsClassicQuery> GetDmsClassicQueries()
    {
      using (DmsRecorder.RecordScope(Reasons.External, PostWorkWorkItemModule.GetDmsClassicQueries))
      {
        return Services.Get<IDmsClassicQueryController>().GetIndividualGlobalQueries();
      }
    }

    public IList<FristDocumentsDms> GetFristDocumentsDms()
    {
      using (DmsRecorder.RecordScope(Reasons.External, PostWorkWorkItemModule.GetFristDocumentsDms))
      {
        // Returns without opening any connection when IsBo is true.
        if (PlatformManager.IsBo)
        {
          return new List<FristDocumentsDms>();
        }

        // The reader fills a list completely before returning, so disposing the connection here
        // leaves the result intact.
        using (var sqlConnection = Services.Get<IDmsClassicConnectionController>().OpenDmsDbConnection())
        {
          return ExecuteFristDocumentsDmsCommand(sqlConnection);
        }
      }
    }

    #endregion

    #region private Methods

    private static IList<FristDocumentsDms> ExecuteFristDocumentsDmsCommand(SqlConnection sqlConnection)
    {
      using (DmsRecorder.RecordScope(Reasons.External, PostWorkWorkItemModule.ExecuteFristDocumentsDmsCommand))
      {
        IList<FristDocumentsDms> fristDocumenteDmsList = new List<FristDocumentsDms>();

        // Selects rows with FRIST_CHECK set and PE_FUB_CALLED clear whose FRIST_DATUM is at most
        // two weeks in the past, measured by the database server clock: a deadline 13 days ago is
        // included, one 15 days ago is not, and all future deadlines are included.
        var sqlCmd = new SqlCommand("SELECT DOKU_NR, BETREFF, MANDANT_NR, MANDANT_BEZ, FRIST_DATUM FROM I_ARCHIV WHERE FRIST_CHECK = 1 and PE_FUB_CALLED = 0 AND FRIST_DATUM >= DATEADD(WEEK, -2, GETDATE())", sqlConnection);
        using (var reader = sqlCmd.ExecuteReader())
        {
          AddFristDocumentsFromDataReader(reader, fristDocumenteDmsList);
        }

        return fristDocumenteDmsList;
      }
    }

    private static void AddFristDocumentsFromDataReader(IDataReader reader, ICollection<FristDocumentsDms> fristDocumenteDmsList)
    {
      using (DmsRecorder.RecordScope(Reasons.External, PostWorkWorkItemModule.AddFristDocumentsFromDataReader))
      {
        while (reader.Read())
        {
          // Ordinals follow the SELECT column order, so reordering the query columns breaks this
          // mapping. A NULL in an integer or date column makes Convert throw, while NULL text
          // columns become empty strings.
          var fristDocumentsDms = new FristDocumentsDms
                                  {
                                    DokuNr = Convert.ToInt32(reader[0], CultureInfo.InvariantCulture),
                                    Description = reader[1].ToString(),
                                    MandantenNummer = Convert.ToInt32(reader[2], CultureInfo.InvariantCulture),
                                    MandantenName = reader[3].ToString(),
                                    Date = Convert.ToDateTime(reader[4], CultureInfo.InvariantCulture)
                                  };

          fristDocumenteDmsList.Add(fristDocumentsDms);
        }
      }
    }

    private IList<XmlDocument> GetDocumentsWithShortenNotesFromFile()
    {
      using (DmsRecorder.RecordScope(Reasons.External, PostWorkWorkItemModule.GetDocumentsWithShortenNotesFromFile, null))
      {
        if (!File.Exists(DocumentsWithShortenNotesLogFilename))
        {
          return new List<XmlDocument>();
        }

        var reader = new XmlSerializer(typeof(List<XmlDocument>));

        // Decoded with Encoding.Default, the system ANSI code page on .NET Framework, unless a
        // byte order mark says otherwise; the ACL file is read as UTF-8 instead.
        using (var file = new StreamReader(DocumentsWithShortenNotesLogFilename, Encoding.Default))
        {
          // Unlike the ACL file reader, deserialization errors are not caught here and reach the
          // caller.
          return (List<XmlDocument>)reader.Deserialize(file);
        }
      }
    }

    private IList<AclRuleEntry> GetDocumentAclEntriesFromDb()
    {
      using (DmsRecorder.RecordScope(Reasons.External, PostWorkWorkItemModule.GetDocumentAclEntriesFromDb, null))
      {
        // The database stores the serialized list under the same name as the import file, so both
        // paths deserialize the same format.
        string cmdStr = "SELECT wert FROM torderel.u_dok_migrationinfos WHERE name = 'DocuAcls.xml'";

        using (var connectionHandler = ConnectionController.CreateDocumentConnection())
        {
          return ExecuteSelectDocumentAclEntriesCommand(cmdStr, connectionHandler);
        }
      }
    }

    private static IList<AclRuleEntry> ExecuteSelectDocumentAclEntriesCommand(string sql, IConnectionHandler connectionHandler)
    {
      using (var sqlCmd = new SqlCommand(sql, connectionHandler.SqlConnection))
      {
        string xml = (string)sqlCmd.ExecuteScalar();
        // ExecuteScalar returns null when no row matches, which is treated as an empty rule list.
        if (xml == null)
        {
          return new List<AclRuleEntry>();
        }

        var reader = new XmlSerializer(typeof(List<AclRuleEntry>));
        using (var sr = new StringReader(xml))
        {
          return reader.Deserialize(sr) as List<AclRuleEntry>;
        }
      }
    }

    private IList<XmlDocument> GetDocumentsWithShortenNotesFromDb()
    {
      string cmdStr = "SELECT wert FROM torderel.u_dok_migrationinfos WHERE name = 'NotesWithMoreThanMaxLenChars.xml'";

      using (IConnectionHandler connectionHandler = ConnectionController.CreateDocumentConnection())
      {
        using (var sqlCmd = new SqlCommand(cmdStr, connectionHandler.SqlConnection))
        {
          return ExecuteSelectDocumentsWithShortenNotesCommand(sqlCmd);
        }
      }
    }

    private static IList<XmlDocument> ExecuteSelectDocumentsWithShortenNotesCommand(IDbCommand sqlCmd)
    {
      using (DmsRecorder.RecordScope(Reasons.External, PostWorkWorkItemModule.ExecuteSelectDocumentsWithShortenNotesCommand, null))
      {
        // The single value of the first row holds the whole serialized list as one XML string.
        string xml = (string)sqlCmd.ExecuteScalar();

        // No matching row gives null and therefore an empty list.
        if (xml == null)
        {
          return new List<XmlDocument>();
        }

        var reader = new XmlSerializer(typeof(List<XmlDocument>));

        using (var sr = new StringReader(xml))
        {
          return reader.Deserialize(sr) as IList<XmlDocument>;
        }
      }
    }
    #endregion
  }
}
