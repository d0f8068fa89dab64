/*
 * Coordinates the user and sender migrations between a source and a destination data profile path.
 * It also passes profile path queries through to the connection controller. Sender migration reads
 * senders from both profiles and merges the source senders into the destination through the sender
 * controller. User migration reads users from the source and hands them to the user controller to
 * update the destination. Collaborating controllers are resolved lazily from the work item on
 * first use.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using PeldeRel.Base.Interface.Dto;
using PeldeRel.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface;
using PeldeRel.HelperLibrary.Interface.Data;
using PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.Data;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Data
{
   /// <summary>
   /// Class for database related jobs
   /// </summary>
   [Service(typeof(IDmsController))]
   public class DmsController : IDmsController
   {
      private readonly WorkItem _workItem;
      private IDmsConnectionController _dmsConnectionController;
      private ICommandExecutionService _commandExecutionService;
      private bool _commandExecutionServiceInitialized;
      private IUserController _userController;
      private ISenderController _senderController;

      private IDmsConnectionController DmsConnectionController
      {
         get { return _dmsConnectionController ?? (_dmsConnectionController = _workItem.Services.Get<IDmsConnectionController>(true)); }
      }

      private IUserController UserController
      {
         get { return _userController ?? (_userController = _workItem.Services.Get<IUserController>(true)); }
      }

      private ISenderController SenderController
      {
         get { return _senderController ?? (_senderController = _workItem.Services.Get<ISenderController>(true)); }
      }

      /// <summary>
      /// Gets a instance of <see cref="ICommandExecutionService"/>.
      /// </summary>
      public ICommandExecutionService CommandExecutionService
      {
         get
         {
            return LazyInitializer.EnsureInitialized(ref _commandExecutionService, ref _commandExecutionServiceInitialized, ref LockObjects.DflObjectBuilderLock, () => _workItem.Services.Get<ICommandExecutionService>(true));
         }
      }

      [InjectionConstructor]
      public DmsController([ServiceDependency] WorkItem workItem)
      {
         _workItem = workItem;
      }

      /// <summary>
      /// Checks if the DMS datbase is available
      /// </summary>
      public bool IsPeldeRelAvailable()
      {
         try
         {
            // Opening a connection for the active profile is the test itself. The handler is
            // disposed at once, so true means only that a handler could be created.
            using (var connHdl = DmsConnectionController.CreateDefaultDokAbConnection())
            {
               return connHdl != null;
            }
         }
         catch (Exception ex) when (!ex.IsSystemException())
         {
            // Exceptions that IsSystemException does not classify as system exceptions count as
            // unavailable. The others are not caught and propagate to the caller.
            return false;
         }
      }

      /// <summary>
      /// Returns a list of all available dataprofile pathes of DMS
      /// </summary>
      public IList<string> GetAllDbPathsDokAb()
      {
         return DmsConnectionController.GetAllDbPathsDokAb();
      }

      /// <summary>
      /// Returns the absolute path to the current dataprofile-directory of DMS
      /// </summary>
      /// <returns>The absolute path to the current dataprofile-directory of DMS</returns>
      public string GetActiveDbPathDokAb()
      {
         return DmsConnectionController.GetActiveDbPathDokAb();
      }

      /// <summary>
      /// Migrates the senders between the databases
      /// </summary>
      /// <param name="sourceDataPath">Dataprofile whcih provides all senders</param>
      /// <param name="destinationDataPath">This dataprofile will be updated with the new senders</param>
      /// <returns></returns>
      public int ExecuteSenderMigration(string sourceDataPath, string destinationDataPath)
      {
         // Both paths must be non-empty. Passing the same path as source and destination is not
         // rejected here.
         Guard.ArgumentNotNullOrEmpty(sourceDataPath, "sourceDataPath");
         Guard.ArgumentNotNullOrEmpty(destinationDataPath, "destinationDataPath");

         // All source senders are read into memory before anything is written to the destination.
         IList<Sender> sourceSender = SenderController.GetSenders(sourceDataPath);
         IList<Sender> destinationSender = SenderController.GetSenders(destinationDataPath);

         // set all destination senders to not default (and write them back) if any sender is default within the source collection
         if (sourceSender.Any(sender => sender.Default))
         {
            destinationSender.ForEach(sender => sender.Default = false);
            SenderController.InsertSenders(destinationSender, destinationDataPath);
         }

         // The result is the summed row count of one MERGE per source sender, so updated and newly
         // inserted senders both count.
         return SenderController.InsertSenders(sourceSender, destinationDataPath);
      }

      public int ExecuteUserMigration(string sourceDataPath, string destinationDataPath)
      {
         Guard.ArgumentNotNullOrEmpty(sourceDataPath, "sourceDataPath");
         Guard.ArgumentNotNullOrEmpty(destinationDataPath, "destinationDataPath");

         // Users are read from the source before the destination is touched. The method returns
         // whatever count UpdateExistingUsers reports.
         IList<UserDto> users = UserController.GetUsers(sourceDataPath);
         
         return UserController.UpdateExistingUsers(destinationDataPath, users);
      }

   }
}
