/*
 * Pairs the active data profile path with the list of all profile paths. The list is the caller's
 * own instance and is stored as given.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Interface.BusinessObjects
{
   public class DatapathInfos
   {
      public string ActiveDokAbDataPath { get; set; }
      public IList<string> AllDokAbDataPaths { get;}

      public DatapathInfos(string activeDokAbDataPath, IList<string> allDokAbDataPaths)
      {
         ActiveDokAbDataPath = activeDokAbDataPath;
         AllDokAbDataPaths = allDokAbDataPaths;
      }
   }
}
