/*
 * Builds connection configurations for the DOKORG database of a data profile and hands out
 * connection handlers for them. A profile directory becomes the path of its DOKORG.mdf file plus a
 * key that combines that path with a fixed name. The configuration is registered with the
 * connection manager once per key, and the handler builder then opens connections by that key. It
 * also reports the active profile directory and all available profile directories, read from the
 * configuration database. All framework services are resolved lazily from the work item.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Torderel.ConfigDB;
using PeldeRel.HelperLibrary.Interface.Data;
using PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.Data;
using Torderel.Framework.Data;
using Torderel.Framework.Environment;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Data
{
   [Service(typeof(IDmsConnectionController))]
   public class DmsConnectionController : IDmsConnectionController
   {
      private readonly WorkItem _workItem;
      private IConnectionManager _connectionManager;
      private IConnectionHandlerBuilder _connectionHandlerBuilder;
      private IEnvironmentManager _environmentManager;

      private IComponent _dokAbComponent;

      private IConfigDBManager _configDbManager;

      private IConfigDBManager ConfigDbManager
      {
         get
         {
            return _configDbManager ?? (_configDbManager = _workItem.Services.Get<IConfigDBManager>(true));
         }
      }

      protected IConnectionManager ConnectionManager
      {
         get
         {
            return _connectionManager ?? (_connectionManager = _workItem.Services.Get<IConnectionManager>(true));
         }
      }

      private IConnectionHandlerBuilder ConnectionHandlerBuilder
      {
         get
         {
            return _connectionHandlerBuilder ?? (_connectionHandlerBuilder = _workItem.Services.Get<IConnectionHandlerBuilder>(true));
         }
      }

      private IEnvironmentManager EnvironmentManager
      {
         get
         {
            return _environmentManager ?? (_environmentManager = _workItem.Services.Get<IEnvironmentManager>(true));
         }
      }

      private IComponent DokAbComponent
      {
         get
         {
            // Looked up by the fixed identifier on first use and cached. GetAllDbPathsDokAb uses
            // the same identifier to select the component in the configuration database.
            return _dokAbComponent ?? (_dokAbComponent = EnvironmentManager.GetComponent("K0005100"));
         }
      }

      private ConnectionConfiguration ConnectionDokAb(string dataPath)
      {
         // Example: dataPath C:\Daten\Profil1 gives the database path C:\Daten\Profil1\DOKORG.mdf.
         // InitializeConnection then builds the key
         // C:\Daten\Profil1\DOKORG.mdf_PeldeRel.Migration.MigrateUsersFromDMSToDMS.ConnectionDokorg,
         // so each profile gets its own registration.
         return InitializeConnection("MigrateUsersFromDMSToDMS", "PeldeRel.Migration.MigrateUsersFromDMSToDMS.ConnectionDokorg",
                                     Path.Combine(dataPath,
                                     "DOKORG.mdf"),
                                     "DOKORG_S");
      }

      [InjectionConstructor]
      public DmsConnectionController([ServiceDependency] WorkItem workItem)
      {
         _workItem = workItem;
      }

      protected ConnectionConfiguration InitializeConnection(string applicationName, string key, string dataPath, string user)
      {
         // The key includes the database path, so connections to different profiles never share a
         // registration.
         string connectionKey = dataPath + "_" + key;

         var conf = new ConnectionConfiguration
         {
            ApplicationName = applicationName,
            DatabasePathName = dataPath,
            DatabaseIsDefinedBy = DatabaseDefinition.ByAdministration,
            UseConserve = true,
            CheckDatabaseForDatabaseCheck = false,
            CheckForDatabaseLock = true,
            DatabaseUserName = user,
            Key = connectionKey
         };

         // Registration happens only for an unknown key. On later calls for the same path, the
         // first registered configuration stays in effect, and callers use only the Key of the
         // object returned here.
         if (!ConnectionManager.ContainsKey(connectionKey))
         {
            ConnectionManager.AddNew(conf);
         }

         return conf;
      }

      /// <summary>
      /// Creates a Connectionhandler the provided datapath
      /// </summary>
      /// <param name="dataPath">The Datapath</param>
      /// <returns>Instnace of <see cref="IConnectionHandler"/></returns>
      public IConnectionHandler CreateDokAbDbConnection(string dataPath)
      {
         // Each call yields a new handler that the caller owns and must dispose; ControllerBase
         // and DmsController wrap it in using.
         return ConnectionHandlerBuilder.CreateConnectionHandler(ConnectionDokAb(dataPath).Key);
      }

      /// <summary>
      /// Creates a HandlerConnector for the init connection(by umlenkung) 
      /// </summary>
      /// <returns>Instance of <see cref="IConnectionHandler"/></returns>
      public IConnectionHandler CreateDefaultDokAbConnection()
      {
         // Same as CreateDokAbDbConnection, applied to the directory of the active profile.
         return CreateDokAbDbConnection(GetActiveDbPathDokAb());
      }

      /// <summary>
      /// Returns the current database path of the active dataprofile
      /// </summary>
      /// <returns>Datapath of DMS</returns>
      public string GetActiveDbPathDokAb()
      {
         return DokAbComponent.ActiveDataPathData;
      }

      /// <summary>
      /// Returns a list of all available dataprofile pathes of DMS
      /// </summary>
      /// <returns>Collection of string with dataprofile pathes of DMS</returns>
      public IList<string> GetAllDbPathsDokAb()
      {
         IConfigDBBase config = ConfigDbManager.ConfigDB;
         // Only directories whose IsAvailable returns true are kept, each as its PathDnc string.
         // An unavailable profile therefore never appears, and the result is a new list.
         return
              config.GetComponent("K0005100")
                    .GetDataCategory("Data")
                    .GetAvailableDirectories().Where(dataDir => dataDir.IsAvailable()).Select(dataDir => dataDir.PathDnc).ToList();
      }
   }
}
