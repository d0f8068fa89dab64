/*
 * Reads and writes sender rows in the u_dok_absender table of a data profile's database through
 * ControllerBase. Reading maps the whole table into Sender objects. Writing first reads the
 * table's highest absenderid and renumbers the given senders after it. It then runs one MERGE per
 * sender, which updates the row with the same bezeichnung or inserts a new one. The renumbering
 * changes the caller's Sender objects in place.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using PeldeRel.HelperLibrary.Interface;
using PeldeRel.HelperLibrary.Interface.Data;
using PeldeRel.Migration.MigrateUsersFromDMSToDMS.Data.Extensions;
using PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Data
{
   [Service(typeof(ISenderController))]
   public class SenderController : ISenderController
   {
      private readonly WorkItem _workItem;

      private ICommandExecutionService _commandExecutionService;
      private bool _commandExecutionServiceInitialized;
      private IControllerBase _controllerBase;

      private IControllerBase ControllerBase
      {
         get { return _controllerBase ?? (_controllerBase = _workItem.Services.Get<IControllerBase>(true)); }
      }

      /// <summary>
      /// Selects every column. The MapISenders mapping decides which columns become Sender
      /// properties.
      /// </summary>
      private const string SelectSenderStatement = "SELECT * FROM [TORDEREL].[u_dok_absender]";
      /// <summary>
      /// MAX over an empty table yields NULL, which GetMaxSenderId turns into 0.
      /// </summary>
      private const string SelectMaxSenderIdStatement = "SELECT max(absenderid) as maxabsenderid FROM torderel.u_dok_absender";
      private const string InsertOrUpdateSenderStatement = 
               @"MERGE [TORDEREL].[u_dok_absender] WITH ( UPDLOCK ) AS target
                USING (SELECT @bezeichnung AS [bezeichnung])
                AS source ON source.[bezeichnung] = target.[bezeichnung]
                WHEN MATCHED THEN
                        UPDATE SET 
                         target.[anrede] = @anrede, 
                         target.[kanzlei1] = @kanzlei1, 
                         target.[kanzlei2] = @kanzlei2, 
                         target.[strasse] = @strasse, 
                         target.[plz] = @plz, 
                         target.[ort] = @ort, 
                         target.[telefon] = @telefon, 
                         target.[telefax] = @telefax, 
                         target.[mobil] = @mobil, 
                         target.[unterzeichner] = @unterzeichner, 
                         target.[standard] = @standard, 
                         target.[email] = @email, 
                         target.[internetadresse] = @internetadresse
             WHEN NOT MATCHED THEN
                     INSERT ([absenderid], [bezeichnung], [anrede], [kanzlei1], [kanzlei2], [strasse], [plz], [ort], [telefon], [telefax], [mobil], [unterzeichner], [standard], [email], [internetadresse]) VALUES (
                              @absenderid, 
                              @bezeichnung, 
                              @anrede, 
                              @kanzlei1, 
                              @kanzlei2, 
                              @strasse, 
                              @plz, 
                              @ort, 
                              @telefon, 
                              @telefax, 
                              @mobil, 
                              @unterzeichner, 
                              @standard, 
                              @email, 
                              @internetadresse);
             ";

      /// <summary>
      /// Gets a instance of <see cref="ICommandExecutionService" />.
      /// </summary>
      public ICommandExecutionService CommandExecutionService
      {
         get
         {
            return LazyInitializer.EnsureInitialized(ref _commandExecutionService, ref _commandExecutionServiceInitialized, ref LockObjects.DflObjectBuilderLock,
               () => _workItem.Services.Get<ICommandExecutionService>(true));
         }
      }

      [InjectionConstructor]
      public SenderController([ServiceDependency] WorkItem workItem)
      {
         _workItem = workItem;
      }

      /// <summary>
      /// Gets all senders of the provided dataprofile path
      /// </summary>
      /// <param name="dbPath">Path to the provided dataprofile</param>
      /// <returns>Collection of senders form the dataprofile  </returns>
      public IList<Sender> GetSenders(string dbPath)
      {
         // ControllerBase handles the connection, the query and disposal. The table is mapped to a
         // list before it is disposed.
         return ControllerBase.ExecuteDataTable(dbPath, SelectSenderStatement, dataTable => dataTable.MapISenders());
      }

      /// <summary>
      /// Returns the max sender id which exists in the given dataprofile
      /// </summary>
      /// <param name="dbPath">The path to the dataprofile</param>
      /// <returns>Max sender index</returns>
      private int GetMaxSenderId(string dbPath)
      {
         object maxSenderId = ControllerBase.ExecuteScalar(dbPath, SelectMaxSenderIdStatement);
         // On an empty table MAX gives NULL, returned as DBNull or null, so numbering starts after
         // 0. Any other value is unboxed as int, so the column must deliver int values.
         return maxSenderId == null || maxSenderId == DBNull.Value ? 0 : (int)maxSenderId;
      }

      /// <summary>
      /// Insertes given senders in the dataprofile defined by the path
      /// </summary>
      /// <param name="senders">Senders to insert in the provided dataprofile</param>
      /// <param name="dbPath">Path to the dataprofile</param>
      /// <returns>Count of inserted senders</returns>
      public int InsertSenders(IList<Sender> senders, string dbPath)
      {
         Guard.ArgumentNotNullOrEmptyString(dbPath, "dbPath");
         Guard.ArgumentNotNull(senders, "senders");

         // Read once before the loop, so the numbering assumes no other writer adds senders to
         // this profile during the run.
         int oldsenderId = GetMaxSenderId(dbPath);

         for (int i = 0; i < senders.Count; i++)
         {
            // Ids follow the current maximum in list order: with a maximum of 7 and three senders,
            // they get 8, 9 and 10. Only senders without a matching bezeichnung insert their id,
            // so if the second one matches an existing row, the new rows get 8 and 10.
            senders[i].Id = oldsenderId + i + 1;
         }

         int rowsAffected = 0;
         foreach (Sender sender in senders)
         {
            // A fresh dictionary per sender, since Add would throw on keys already present from
            // the previous sender.
            var commandParameters = new Dictionary<String, Object>();

            SetParametersOnInsertStatement(sender, commandParameters);
            // Each sender is merged by its own call on its own connection. A failure stops the
            // loop, and this method does not undo earlier merges.
            rowsAffected += ControllerBase.ExecuteNonQuery(dbPath, InsertOrUpdateSenderStatement, commandParameters);
         }

         return rowsAffected;
      }

      private static void SetParametersOnInsertStatement(Sender sender, IDictionary<String, object> sqlCommandParamaters)
      {
         Guard.ArgumentNotNull(sender, "sender");
         Guard.ArgumentNotNull(sqlCommandParamaters, "sqlCommandParamaters");

         // Keys are the parameter names without the @ prefix. Every placeholder in the MERGE text
         // needs an entry, including absenderid, which the update branch ignores.
         sqlCommandParamaters.Add("absenderid", sender.Id);
         sqlCommandParamaters.Add("anrede", sender.Title);
         sqlCommandParamaters.Add("bezeichnung", sender.Description);
         sqlCommandParamaters.Add("email", sender.Email);
         sqlCommandParamaters.Add("internetadresse", sender.Url?.OriginalString);
         sqlCommandParamaters.Add("kanzlei1", sender.Office1);
         sqlCommandParamaters.Add("kanzlei2", sender.Office2);
         sqlCommandParamaters.Add("mobil", sender.MobilPhoneNumber);
         sqlCommandParamaters.Add("ort", sender.City);
         sqlCommandParamaters.Add("plz", sender.Postcode);
         // Default is passed as a bool, which AddWithValue sends as bit into the standard column.
         sqlCommandParamaters.Add("standard", sender.Default);
         sqlCommandParamaters.Add("strasse", sender.Street);
         sqlCommandParamaters.Add("telefax", sender.Fax);
         sqlCommandParamaters.Add("telefon", sender.PhoneNumber);
         sqlCommandParamaters.Add("unterzeichner", sender.Subscriber);
      }
   }
}
